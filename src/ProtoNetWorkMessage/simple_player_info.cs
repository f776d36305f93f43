/*
 * Protobuf-net contract for one message mixing a long id, two strings and three ints under tags 1
 * to 6. Every field is optional, and only non-default values are written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"simple_player_info")]
    public class simple_player_info : IExtensible
    {
        public simple_player_info() { }

        private long _player_id = default(long);
        /// <summary>
        /// The long goes as a 64-bit varint: 1000 takes two bytes (E8 07), and an absent player_id
        /// reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private string _league_name = "";
        /// <summary>
        /// league_name uses key 0x22 (tag 4, wire type 2). An empty string matches the DefaultValue
        /// and is left out.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"league_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string league_name
        {
            get { return _league_name; }
            set { _league_name = value; }
        }

        private int _fight = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"fight", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }

        private int _career = default(int);
        /// <summary>
        /// Tags 5 and 6 must keep their numbers, because swapping them would make a peer read fight
        /// as career.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"career", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Returns the store of unknown fields kept across decode and re-encode. With
        /// createIfMissing false it returns null while no store has been created.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
