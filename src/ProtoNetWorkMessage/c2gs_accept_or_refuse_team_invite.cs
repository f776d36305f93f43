/*
 * Protobuf message answering a team invite: is_accept as field 1 and inviter_id as field 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_accept_or_refuse_team_invite")]
    public class c2gs_accept_or_refuse_team_invite : IExtensible
    {
        public c2gs_accept_or_refuse_team_invite() { }

        /// <summary>
        /// An int rather than a bool; an omitted is_accept reads as 0, and a value of 0 is not
        /// written.
        /// </summary>
        private int _is_accept = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"is_accept", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int is_accept
        {
            get { return _is_accept; }
            set { _is_accept = value; }
        }

        /// <summary>
        /// inviter_id is a 64-bit id written as a varint; it reads as 0 when omitted.
        /// </summary>
        private long _inviter_id = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"inviter_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long inviter_id
        {
            get { return _inviter_id; }
            set { _inviter_id = value; }
        }

        /// <summary>
        /// Holds unknown fields across a read and write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
