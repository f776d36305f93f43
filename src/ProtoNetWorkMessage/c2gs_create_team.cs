/*
 * Declares a protobuf-net message carrying one optional long, invitee_id, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_create_team")]
    public class c2gs_create_team : IExtensible
    {
        public c2gs_create_team() { }

        private long _invitee_id = default(long);
        /// <summary>
        /// invitee_id is a 64-bit varint; 0 is the DefaultValue and is omitted, so it arrives as an
        /// unset id would, and negative ids take ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"invitee_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long invitee_id
        {
            get { return _invitee_id; }
            set { _invitee_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
