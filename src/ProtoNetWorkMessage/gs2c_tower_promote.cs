/*
 * Protocol Buffers contract with three optional int fields: type, ret_code and promote_num as
 * fields 1, 2 and 3.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_tower_promote")]
    public class gs2c_tower_promote : IExtensible
    {
        public gs2c_tower_promote() { }

        /// <summary>
        /// A varint under tag 0x08; non-zero values from 1 to 127 take two bytes including the tag.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// A ret_code of 0 is the default and is left off the wire, so the reader sees 0 both when
        /// it was sent as 0 and when it was never set.
        /// </summary>
        private int _ret_code = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        /// <summary>
        /// Tag byte 0x18, so promote_num = 1 encodes as 18 01.
        /// </summary>
        private int _promote_num = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"promote_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int promote_num
        {
            get { return _promote_num; }
            set { _promote_num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
