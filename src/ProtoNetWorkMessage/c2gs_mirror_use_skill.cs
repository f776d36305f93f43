/*
 * Carries an integer skill id (field 1) and three 64-bit values, targetid, time and mirror_id
 * (fields 2 to 4), through protobuf-net, storing unknown incoming fields in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_mirror_use_skill")]
    public class c2gs_mirror_use_skill : IExtensible
    {
        public c2gs_mirror_use_skill() { }

        private int _skill_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"skill_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        private long _targetid = default(long);
        /// <summary>
        /// A targetid of 0 equals the default, so it is not written; a reader cannot tell it from a
        /// message sent without field 2.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"targetid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long targetid
        {
            get { return _targetid; }
            set { _targetid = value; }
        }

        private long _time = default(long);
        /// <summary>
        /// time is a plain varint: 1000 is written as key 0x18 followed by 0xE8 0x07.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }

        private long _mirror_id = default(long);
        /// <summary>
        /// Field 4 here, unlike the move messages, so mirror_id has no fixed tag across these
        /// messages.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"mirror_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long mirror_id
        {
            get { return _mirror_id; }
            set { _mirror_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
