/*
 * Protobuf message holding an item id and a quantity as two optional varint integers at tags 1 and
 * 2; zero values are not written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"hunt_pay_item")]
    public class hunt_pay_item : IExtensible
    {
        public hunt_pay_item() { }

        private int _hunt_pay_item_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"hunt_pay_item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hunt_pay_item_id
        {
            get { return _hunt_pay_item_id; }
            set { _hunt_pay_item_id = value; }
        }

        /// <summary>
        /// A zero quantity is never written, so an instance decoded without tag 2 and one sent with
        /// quantity zero look identical.
        /// </summary>
        private int _hunt_pay_item_num = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"hunt_pay_item_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hunt_pay_item_num
        {
            get { return _hunt_pay_item_num; }
            set { _hunt_pay_item_num = value; }
        }

        /// <summary>
        /// Store for unrecognized fields, created lazily and read and written by protobuf-net
        /// through the explicit IExtensible method.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
