/*
 * Carries one 64-bit player_id in a protobuf-net message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_del_army")]
    public class gs2c_del_army : IExtensible
    {
        public gs2c_del_army() { }

        /// <summary>
        /// Tag 1 is a varint; an id of 0 is the default and is not written, so it decodes the same
        /// as an absent field.
        /// </summary>
        private long _player_id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
