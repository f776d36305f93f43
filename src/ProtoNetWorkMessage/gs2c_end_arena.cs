/*
 * Wraps one nested challenge_msg under tag 1 of a protobuf-net message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_end_arena")]
    public class gs2c_end_arena : IExtensible
    {
        public gs2c_end_arena() { }

        /// <summary>
        /// Stays null when the field is absent, and a null value is not written, since null matches
        /// the declared default.
        /// </summary>
        private challenge_msg _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public challenge_msg msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
