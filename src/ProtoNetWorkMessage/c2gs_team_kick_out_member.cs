/*
 * Protobuf-net message carrying one long, member_id, under member number 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_team_kick_out_member")]
    public class c2gs_team_kick_out_member : IExtensible
    {
        public c2gs_team_kick_out_member() { }

        private long _member_id = default(long);
        /// <summary>
        /// A member_id of 0 is not written and reads back as 0. Any negative value costs ten varint
        /// bytes in two's-complement form, plus one key byte.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"member_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
