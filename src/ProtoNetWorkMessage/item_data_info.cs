/*
 * Protobuf message carrying two optional integers, item_data_id at tag 1 and num at tag 2, each
 * left out of the output when zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"item_data_info")]
    public class item_data_info : IExtensible
    {
        public item_data_info() { }

        /// <summary>
        /// The key for tag 1 is the byte 0x08 and for tag 2 the byte 0x10; an id of 1001 then adds
        /// a two-byte varint, 0xE9 0x07.
        /// </summary>
        private int _item_data_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"item_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_data_id
        {
            get { return _item_data_id; }
            set { _item_data_id = value; }
        }

        private int _num = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
