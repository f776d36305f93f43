/*
 * Carries a repeated list of league_auction_item entries under protobuf field 1 through
 * protobuf-net, and keeps any unknown fields read from the wire in an extension object so they are
 * written back out on re-serialize.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_league_auction_add")]
    public class gs2c_league_auction_add : IExtensible
    {
        public gs2c_league_auction_add() { }

        private readonly List<league_auction_item> _info = new List<league_auction_item>();
        [ProtoMember(1, Name = @"info", DataFormat = DataFormat.Default)]
        public List<league_auction_item> info
        {
            get { return _info; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
