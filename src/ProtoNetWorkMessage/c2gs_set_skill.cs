/*
 * Protobuf-net message with two ints, skill_id and position, tagged 1 and 2. The extension object
 * keeps fields from the wire that this class does not declare.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_set_skill")]
    public class c2gs_set_skill : IExtensible
    {
        public c2gs_set_skill() { }

        private int _skill_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"skill_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        private int _position = default(int);
        /// <summary>
        /// Both ints are omitted when 0, so skill_id = 7 with position = 0 serializes as just 08 07
        /// and reads back with position 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
