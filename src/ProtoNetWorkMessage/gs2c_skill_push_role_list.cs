/*
 * Combines a 64-bit castid (tag 1), a repeated push_role_info list (tag 2) and a 32-bit skill_id
 * (tag 3). The two scalars are omitted when 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_skill_push_role_list")]
    public class gs2c_skill_push_role_list : IExtensible
    {
        public gs2c_skill_push_role_list() { }

        /// <summary>
        /// Uses long, unlike skill_id, so ids beyond the Int32 range survive. A castid of 0 is
        /// treated as absent.
        /// </summary>
        private long _castid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"castid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long castid
        {
            get { return _castid; }
            set { _castid = value; }
        }

        /// <summary>
        /// Created with the instance and never replaced, so it is never null. Decoded entries are
        /// appended in the order they appear on the wire.
        /// </summary>
        private readonly List<push_role_info> _affect_roles = new List<push_role_info>();
        [ProtoMember(2, Name = @"affect_roles", DataFormat = DataFormat.Default)]
        public List<push_role_info> affect_roles
        {
            get { return _affect_roles; }
        }

        private int _skill_id = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"skill_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
