/*
 * Carries a result code and a user_id as a two-field protobuf message mapped by protobuf-net. Both
 * fields are optional and default to zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"ls2c_login_ret")]
    public class ls2c_login_ret : IExtensible
    {
        public ls2c_login_ret() { }

        private int _result = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// user_id is a 64-bit varint, so ids past int range still fit. A zero user_id is omitted
        /// and reads back as zero, the same as when the field was never sent.
        /// </summary>
        private long _user_id = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
