/*
 * Pairs a 64-bit id with an int cur_price as optional protobuf tags 1 and 2, with an extension
 * object that keeps unknown fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_league_auction_update")]
    public class gs2c_league_auction_update : IExtensible
    {
        public gs2c_league_auction_update() { }

        private long _id = default(long);
        /// <summary>
        /// IsRequired false together with DefaultValue 0 means a zero id is left off the wire and
        /// reads back as 0, so a receiver cannot tell a sent 0 from an absent field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _cur_price = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"cur_price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cur_price
        {
            get { return _cur_price; }
            set { _cur_price = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
