/*
 * Holds one challenge_player record: a rank, a 64-bit player_id, a name, and seven integers
 * covering level, fight, career and equipment, under protobuf fields 1 to 10. All members are
 * optional and default to 0 or "". Values equal to the default are not written, so a mostly empty
 * record stays small on the wire. The integers are plain varints, so small positive numbers take
 * one or two bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"challenge_player")]
    public class challenge_player : IExtensible
    {
        public challenge_player() { }

        private int _rank = default(int);
        /// <summary>
        /// rank is field 1 here but field 4 in challenge_msg; each message numbers its fields on
        /// its own, so the two must not be confused when mapping one to the other.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private long _player_id = default(long);
        /// <summary>
        /// A long, encoded as a varint. Example: player_id 300 is written as tag 0x10, then 0xAC
        /// 0x02 (the low seven bits 0x2C with the continue bit set, then 2). Ids above int range
        /// still fit here.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        private string _name = "";
        /// <summary>
        /// name is length-prefixed UTF-8; "" is not written.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _fight = default(int);
        /// <summary>
        /// fight is an int, so it cannot hold values past int.MaxValue; any larger number needs a
        /// change of type on both ends.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"fight", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }

        private int _career = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"career", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }

        private int _weapon = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"weapon", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weapon
        {
            get { return _weapon; }
            set { _weapon = value; }
        }

        private int _weapon_strong = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"weapon_strong", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weapon_strong
        {
            get { return _weapon_strong; }
            set { _weapon_strong = value; }
        }

        private int _coat = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"coat", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int coat
        {
            get { return _coat; }
            set { _coat = value; }
        }

        private int _wing = default(int);
        /// <summary>
        /// Field numbers 1 to 15 fit in a one-byte tag: wing at 10 uses tag byte 0x50. Any field
        /// added at 16 or above needs a two-byte tag.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"wing", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int wing
        {
            get { return _wing; }
            set { _wing = value; }
        }

        /// <summary>
        /// Keeps unknown fields read from the wire so re-serializing this record keeps them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
