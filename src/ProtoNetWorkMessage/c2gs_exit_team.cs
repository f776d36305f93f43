/*
 * Defines the c2gs_exit_team protobuf-net contract, which carries only a team_id long on tag 1
 * plus an extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_exit_team")]
    public class c2gs_exit_team : IExtensible
    {
        public c2gs_exit_team() { }

        private long _team_id = default(long);
        /// <summary>
        /// Encoded as a varint. A team_id of zero equals the default, so it is omitted from the
        /// payload and reads back as zero.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"team_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
