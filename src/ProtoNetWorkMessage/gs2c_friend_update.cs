/*
 * Protobuf message gs2c_friend_update carrying a long player_id (tag 1) and four ints: level,
 * fight, camp_id and online (tags 2 to 5). Every member is an optional TwosComplement varint
 * defaulting to 0, so only non-zero values reach the wire. Unrecognised tags are retained in the
 * extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_friend_update")]
    public class gs2c_friend_update : IExtensible
    {
        public gs2c_friend_update() { }

        private long _player_id = default(long);
        /// <summary>
        /// The only 64-bit member. Its tag and type must stay aligned with the sender for the id to
        /// decode intact.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        private int _level = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _fight = default(int);
        /// <summary>
        /// An int varint: a value of 150 encodes in two bytes, and anything above int.MaxValue
        /// cannot be held.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"fight", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }

        private int _camp_id = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"camp_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int camp_id
        {
            get { return _camp_id; }
            set { _camp_id = value; }
        }

        private int _online = default(int);
        /// <summary>
        /// A value of 0 is skipped on write, so an absent tag 5 and an explicit 0 read back
        /// identically.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"online", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int online
        {
            get { return _online; }
            set { _online = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
