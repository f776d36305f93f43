/*
 * A protobuf-net message pairing a 32-bit ret_code on tag 1 with a 64-bit item_id on tag 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_pick_up_item")]
    public class gs2c_pick_up_item : IExtensible
    {
        public gs2c_pick_up_item() { }

        /// <summary>
        /// A ret_code of 0 is the default and is left off the wire, so a message with both members
        /// at zero encodes to no bytes. A ret_code of 1 with an item_id of 0 encodes as just 0x08
        /// 0x01.
        /// </summary>
        private int _ret_code = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private long _item_id = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
