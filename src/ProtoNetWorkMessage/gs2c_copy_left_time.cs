/*
 * Carries one float, time, in a protobuf-net message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_copy_left_time")]
    public class gs2c_copy_left_time : IExtensible
    {
        public gs2c_copy_left_time() { }

        /// <summary>
        /// FixedSize gives the key byte 0D followed by four bytes, so every nonzero time costs five
        /// bytes, while 0 is omitted as the default.
        /// </summary>
        private float _time = default(float);
        [ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float time
        {
            get { return _time; }
            set { _time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
