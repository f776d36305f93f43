/*
 * Wraps one nested mail_info message at tag 1. It defaults to null, is not written while null, and
 * stays null after reading a message that lacks the field.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_mail_info")]
    public class gs2c_mail_info : IExtensible
    {
        public gs2c_mail_info() { }

        private mail_info _mail = null;
        [ProtoMember(1, IsRequired = false, Name = @"mail", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public mail_info mail
        {
            get { return _mail; }
            set { _mail = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
