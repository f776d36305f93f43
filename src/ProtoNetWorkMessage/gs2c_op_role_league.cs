/*
 * A protobuf-net message pairing a 64-bit role_id on tag 1 with a 32-bit type on tag 2. Both are
 * optional varints that default to zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_op_role_league")]
    public class gs2c_op_role_league : IExtensible
    {
        public gs2c_op_role_league() { }

        private long _role_id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        /// <summary>
        /// A type of zero is the default and is not written. A reader therefore cannot tell a zero
        /// from a missing field, because both come back as zero.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
