/*
 * Protobuf-net contract for one message of a long id, a string, six int fields and a nested
 * player_buff_info message, under tags 1 to 9. Scalars are written only when they differ from
 * their default. The nested message is written as a length-prefixed block under tag 9 and is left
 * out while buff_info is null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"team_member_info")]
    public class team_member_info : IExtensible
    {
        public team_member_info() { }

        private long _id = default(long);
        /// <summary>
        /// id = 1000 encodes as 08 E8 07: key byte 08 for tag 1 as a varint, then the two-byte
        /// varint of 1000.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _sex = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        private int _max_hp = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"max_hp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int max_hp
        {
            get { return _max_hp; }
            set { _max_hp = value; }
        }

        private int _hp = default(int);
        /// <summary>
        /// hp and max_hp decode independently, so a message carrying only hp leaves max_hp at 0.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        private int _career = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"career", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }

        private int _fight = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"fight", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }

        private int _level = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private player_buff_info _buff_info = null;
        /// <summary>
        /// The nested message is written as key 0x4A (tag 9, wire type 2), then its length and
        /// bytes. When tag 9 is absent on decode, buff_info stays null, so check it before use.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"buff_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public player_buff_info buff_info
        {
            get { return _buff_info; }
            set { _buff_info = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Fields whose tags this contract lacks are kept here and emitted again on serialisation.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
