/*
 * Protobuf-net message with three ints, item_data_id, compose_type and binded_num, tagged 1 to 3.
 * It has an extension slot for fields not declared here.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_stone_compose")]
    public class c2gs_stone_compose : IExtensible
    {
        public c2gs_stone_compose() { }

        private int _item_data_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"item_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_data_id
        {
            get { return _item_data_id; }
            set { _item_data_id = value; }
        }

        private int _compose_type = default(int);
        /// <summary>
        /// compose_type is sent as a bare int with no range check in this class. A value of 0 is
        /// left off the wire and reads back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"compose_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int compose_type
        {
            get { return _compose_type; }
            set { _compose_type = value; }
        }

        private int _binded_num = default(int);
        /// <summary>
        /// Tag 3 gives the key byte 0x18, so binded_num = 2 encodes as 18 02. Negative counts are
        /// not rejected here and take ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"binded_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int binded_num
        {
            get { return _binded_num; }
            set { _binded_num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
