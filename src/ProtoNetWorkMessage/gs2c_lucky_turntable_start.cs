/*
 * Holds ret, item_id and item_num as optional int tags 1 to 3 of a protobuf-net contract.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_lucky_turntable_start")]
    public class gs2c_lucky_turntable_start : IExtensible
    {
        public gs2c_lucky_turntable_start() { }

        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// item_id and item_num travel as separate scalars, not as a nested item message like the
        /// lucky_turntable_item lists in the init and end messages. Each is left off the wire when
        /// 0, so an item_num of 0 arrives as 0.
        /// </summary>
        private int _item_id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _item_num = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"item_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
