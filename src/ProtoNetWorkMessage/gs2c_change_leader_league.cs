/*
 * Carries two 64-bit ids, new_leader_id (tag 1) and old_leader_id (tag 2), and a string
 * new_leader_name (tag 3) in one protobuf message. Every field is optional and skipped when it
 * equals its default.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_change_leader_league")]
    public class gs2c_change_leader_league : IExtensible
    {
        public gs2c_change_leader_league() { }

        private long _new_leader_id = default(long);
        /// <summary>
        /// With new_leader_id 9 and old_leader_id 4, the first two fields are written as 08 09 10
        /// 04.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"new_leader_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long new_leader_id
        {
            get { return _new_leader_id; }
            set { _new_leader_id = value; }
        }

        private long _old_leader_id = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"old_leader_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long old_leader_id
        {
            get { return _old_leader_id; }
            set { _old_leader_id = value; }
        }

        /// <summary>
        /// The string is written as UTF-8 bytes with a length prefix under key 1A. If the field is
        /// missing, the initializer leaves an empty string rather than null. A null assigned here
        /// is not serialized.
        /// </summary>
        private string _new_leader_name = "";
        [ProtoMember(3, IsRequired = false, Name = @"new_leader_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string new_leader_name
        {
            get { return _new_leader_name; }
            set { _new_leader_name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
