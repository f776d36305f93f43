/*
 * Defines the c2gs_get_vip_award protobuf-net contract with an int type on tag 1 and an int
 * vip_level on tag 2. Both are independent optional members.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_get_vip_award")]
    public class c2gs_get_vip_award : IExtensible
    {
        public c2gs_get_vip_award() { }

        private int _type = default(int);
        /// <summary>
        /// Zero is the default here, so a type of zero is skipped on the wire and reads back as
        /// zero.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _vip_level = default(int);
        /// <summary>
        /// vip_level follows the same rule on tag 2, so a value of 0 is not sent and a value of 3
        /// costs one varint byte after its key.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"vip_level", DataFormat = DataFormat.TwosComplement)]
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
