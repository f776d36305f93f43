/*
 * Carries a repeated list of 64-bit ids under protobuf tag 1 in a protobuf-net contract.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_league_auction_del")]
    public class gs2c_league_auction_del : IExtensible
    {
        public gs2c_league_auction_del() { }

        private readonly List<long> _ids = new List<long>();
        /// <summary>
        /// TwosComplement writes each id as a plain varint, so any negative id costs ten bytes. The
        /// member is not marked packed, so each id gets its own field tag.
        /// </summary>
        [ProtoMember(1, Name = @"ids", DataFormat = DataFormat.TwosComplement)]
        public List<long> ids
        {
            get { return _ids; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
