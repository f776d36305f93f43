/*
 * Protobuf message gs2c_get_vip_award with three optional ints: ret_code (tag 1), type (tag 2) and
 * vip_level (tag 3). Each defaults to 0 and is written only when non-zero. Unknown tags survive a
 * read and write through the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_get_vip_award")]
    public class gs2c_get_vip_award : IExtensible
    {
        public gs2c_get_vip_award() { }

        private int _ret_code = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _vip_level = default(int);
        /// <summary>
        /// Tag 3 varint: a level of 10 encodes in one byte and 200 in two.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"vip_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
