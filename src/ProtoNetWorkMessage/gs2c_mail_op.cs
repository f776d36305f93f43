/*
 * Holds an int op_type at tag 1 and a 64-bit mail_id at tag 2 as optional protobuf fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_mail_op")]
    public class gs2c_mail_op : IExtensible
    {
        public gs2c_mail_op() { }

        private int _op_type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"op_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }

        /// <summary>
        /// mail_id is a long while op_type is an int. A mail_id of 0 is omitted, so the receiver
        /// sees 0 whether the sender set it to 0 or left it unset.
        /// </summary>
        private long _mail_id = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"mail_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long mail_id
        {
            get { return _mail_id; }
            set { _mail_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
