/*
 * A protobuf-net message holding one repeated league_auction_item list, infos, on tag 1. It
 * declares no other data.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_open_league_auction")]
    public class gs2c_open_league_auction : IExtensible
    {
        public gs2c_open_league_auction() { }

        /// <summary>
        /// The list is readonly with no setter. Code building a message adds items to it, and
        /// decoding adds parsed items in the order they were read.
        /// </summary>
        private readonly List<league_auction_item> _infos = new List<league_auction_item>();
        [ProtoMember(1, Name = @"infos", DataFormat = DataFormat.Default)]
        public List<league_auction_item> infos
        {
            get { return _infos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
