/*
 * Defines the c2gs_league_auction protobuf-net contract pairing a long id on tag 1 with an int
 * add_price on tag 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_league_auction")]
    public class c2gs_league_auction : IExtensible
    {
        public c2gs_league_auction() { }

        private long _id = default(long);
        /// <summary>
        /// A long varint that is omitted when zero, so an unset id and an id of zero look the same
        /// to the receiver.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _add_price = default(int);
        /// <summary>
        /// add_price is a plain int varint. Zero is skipped as the default, and a negative amount
        /// would be sent as a ten-byte varint.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"add_price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int add_price
        {
            get { return _add_price; }
            set { _add_price = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
