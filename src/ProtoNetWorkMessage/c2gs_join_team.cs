/*
 * Defines the c2gs_join_team protobuf-net contract, which holds one long leader_id on tag 1 plus
 * an extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_join_team")]
    public class c2gs_join_team : IExtensible
    {
        public c2gs_join_team() { }

        private long _leader_id = default(long);
        /// <summary>
        /// Written as a varint on tag 1. A leader_id of zero is left out as the default and decodes
        /// as zero.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"leader_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long leader_id
        {
            get { return _leader_id; }
            set { _leader_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
