/*
 * Protobuf message gs2c_get_mail_items with a single optional long mail_id under tag 1, and an
 * extension slot.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_get_mail_items")]
    public class gs2c_get_mail_items : IExtensible
    {
        public gs2c_get_mail_items() { }

        private long _mail_id = default(long);
        /// <summary>
        /// Defaults to 0 and is not written at that value. Ids up to 127 fit in one varint byte.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"mail_id", DataFormat = DataFormat.TwosComplement)]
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
