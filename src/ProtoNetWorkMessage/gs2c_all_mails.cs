/*
 * Holds a repeated list of mail_info messages in protobuf field 1 and preserves unrecognized
 * fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_all_mails")]
    public class gs2c_all_mails : IExtensible
    {
        public gs2c_all_mails() { }

        /// <summary>
        /// Elements are written in list order and appended in the order read, so the order of mails
        /// survives a round trip.
        /// </summary>
        private readonly List<mail_info> _mails = new List<mail_info>();
        [ProtoMember(1, Name = @"mails", DataFormat = DataFormat.Default)]
        public List<mail_info> mails
        {
            get { return _mails; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
