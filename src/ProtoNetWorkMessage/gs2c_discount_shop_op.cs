/*
 * Holds a list of discount_item_info entries and a refresh_time integer in a protobuf-net message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_discount_shop_op")]
    public class gs2c_discount_shop_op : IExtensible
    {
        public gs2c_discount_shop_op() { }

        /// <summary>
        /// Never null. Each element is a nested message under tag 1, and decoding adds to this
        /// instance, so an empty list means no entries were sent.
        /// </summary>
        private readonly List<discount_item_info> _items = new List<discount_item_info>();
        [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
        public List<discount_item_info> items
        {
            get { return _items; }
        }

        /// <summary>
        /// A varint under tag 2, omitted when 0.
        /// </summary>
        private int _refresh_time = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"refresh_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int refresh_time
        {
            get { return _refresh_time; }
            set { _refresh_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
