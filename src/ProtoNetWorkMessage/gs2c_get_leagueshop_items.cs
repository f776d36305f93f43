/*
 * Protobuf message gs2c_get_leagueshop_items carrying a repeated league_shop_item list (tag 1) and
 * a long refresh_time (tag 2). The list is filled in place and the long defaults to 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_get_leagueshop_items")]
    public class gs2c_get_leagueshop_items : IExtensible
    {
        public gs2c_get_leagueshop_items() { }

        private readonly List<league_shop_item> _league_shop_items = new List<league_shop_item>();
        /// <summary>
        /// No setter, so callers add items and deserialization appends them to the same instance.
        /// </summary>
        [ProtoMember(1, Name = @"league_shop_items", DataFormat = DataFormat.Default)]
        public List<league_shop_item> league_shop_items
        {
            get { return _league_shop_items; }
        }

        private long _refresh_time = default(long);
        /// <summary>
        /// Stored as a 64-bit varint. At 0 it is omitted, so an unset time and a zero time look the
        /// same to the receiver.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"refresh_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long refresh_time
        {
            get { return _refresh_time; }
            set { _refresh_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
