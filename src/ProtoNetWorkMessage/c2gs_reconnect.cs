/*
 * Protobuf-net contract holding two long values, player_id and key, written as varints under
 * member numbers 1 and 2. Unknown fields seen while reading are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_reconnect")]
    public class c2gs_reconnect : IExtensible
    {
        public c2gs_reconnect() { }

        private long _player_id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        private long _key = default(long);
        /// <summary>
        /// A negative key takes ten bytes as a two's-complement varint. A key of 0 is left out
        /// entirely because it matches DefaultValue, and it reads back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"key", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long key
        {
            get { return _key; }
            set { _key = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
