/*
 * Sends a single int buff_id as protobuf field 1, preserving unknown fields through IExtensible.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_buffer_remove")]
    public class gs2c_buffer_remove : IExtensible
    {
        public gs2c_buffer_remove() { }

        private int _buff_id = default(int);
        /// <summary>
        /// Zero is the DefaultValue and is not written, so a message whose id is 0 serializes to no
        /// bytes unless extension data is present.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"buff_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buff_id
        {
            get { return _buff_id; }
            set { _buff_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
