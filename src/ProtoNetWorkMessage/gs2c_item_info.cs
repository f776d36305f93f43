/*
 * Protobuf message gs2c_item_info pairing an int ret_code (tag 1) with an optional item_info (tag
 * 2). The item stays null unless tag 2 is present.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_item_info")]
    public class gs2c_item_info : IExtensible
    {
        public gs2c_item_info() { }

        private int _ret_code = default(int);
        /// <summary>
        /// A 0 ret_code is omitted on write, like the other defaulted scalars.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private item_info _item = null;
        /// <summary>
        /// Not written when null. After decoding a message without tag 2, this property is null and
        /// callers must check it.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"item", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public item_info item
        {
            get { return _item; }
            set { _item = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
