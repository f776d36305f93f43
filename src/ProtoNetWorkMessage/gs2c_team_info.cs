/*
 * Protocol Buffers contract for one team: two 64-bit ids and a repeated list of team_member_info,
 * used as the element type of gs2c_team_info_list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_team_info")]
    public class gs2c_team_info : IExtensible
    {
        public gs2c_team_info() { }

        /// <summary>
        /// TwosComplement writes longs as varints: small non-negative ids take one or two bytes,
        /// and negative ones always take ten.
        /// </summary>
        private long _team_id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"team_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }

        private long _leader_id = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"leader_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long leader_id
        {
            get { return _leader_id; }
            set { _leader_id = value; }
        }

        /// <summary>
        /// Each member is written as its own length-prefixed record under field 3 (tag byte 0x1A);
        /// deserializing adds to this list rather than replacing it.
        /// </summary>
        private readonly List<team_member_info> _member_list = new List<team_member_info>();
        [ProtoMember(3, Name = @"member_list", DataFormat = DataFormat.Default)]
        public List<team_member_info> member_list
        {
            get { return _member_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
