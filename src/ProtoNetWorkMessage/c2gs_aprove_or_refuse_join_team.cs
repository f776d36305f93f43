/*
 * Protobuf message answering a request to join a team: is_approve as field 1 and inviter_id as
 * field 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_aprove_or_refuse_join_team")]
    public class c2gs_aprove_or_refuse_join_team : IExtensible
    {
        public c2gs_aprove_or_refuse_join_team() { }

        /// <summary>
        /// An int, not a bool; 0 is the default, is not written, and is what an omitted is_approve
        /// reads as.
        /// </summary>
        private int _is_approve = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"is_approve", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int is_approve
        {
            get { return _is_approve; }
            set { _is_approve = value; }
        }

        /// <summary>
        /// 64-bit id written as a varint with TwosComplement; a negative value would take ten
        /// bytes.
        /// </summary>
        private long _inviter_id = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"inviter_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long inviter_id
        {
            get { return _inviter_id; }
            set { _inviter_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
