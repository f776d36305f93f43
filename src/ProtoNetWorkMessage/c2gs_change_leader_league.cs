/*
 * Declares a protobuf-net message carrying one optional long, role_id, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_change_leader_league")]
    public class c2gs_change_leader_league : IExtensible
    {
        public c2gs_change_leader_league() { }

        private long _role_id = default(long);
        /// <summary>
        /// role_id is written as a 64-bit varint; 0 is the DefaultValue and is omitted, and a
        /// negative id occupies ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
