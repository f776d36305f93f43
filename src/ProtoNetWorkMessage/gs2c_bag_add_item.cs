/*
 * Pairs an int type (tag 1) with one nested item_info (tag 2) in a protobuf message, with unknown
 * fields preserved.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_bag_add_item")]
    public class gs2c_bag_add_item : IExtensible
    {
        public gs2c_bag_add_item() { }

        private int _type = default(int);
        /// <summary>
        /// A type of 0 is skipped on the wire, and a value of 2 encodes as 08 02.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private item_info _add_item = null;
        /// <summary>
        /// The nested item goes out length-prefixed under key 0x12. When add_item is null nothing
        /// is written, and a receiver that gets no field 2 sees null, so it must check before use.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"add_item", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public item_info add_item
        {
            get { return _add_item; }
            set { _add_item = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
