/*
 * Wraps one nested army_info message as protobuf field 1, keeping unrecognized fields for
 * re-serialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_army_add")]
    public class gs2c_army_add : IExtensible
    {
        public gs2c_army_add() { }

        private army_info _army = null;
        /// <summary>
        /// The nested message is length-prefixed under key 0x0A. It stays null when the sender
        /// leaves it out, and a null army is simply not written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"army", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public army_info army
        {
            get { return _army; }
            set { _army = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
