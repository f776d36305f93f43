/*
 * Describes one gameserverinfo entry: integer id and status, text name and desc, and details of a
 * player on that server (career, sex, level, player_name), plus is_exist, is_new and region_name,
 * under protobuf fields 1 to 11. All members are optional, and any at 0 or "" is not written.
 * Strings are length-prefixed UTF-8 and integers are varints.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gameserverinfo")]
    public class gameserverinfo : IExtensible
    {
        public gameserverinfo() { }

        private int _id = default(int);
        /// <summary>
        /// id is field 1; an id of 0 is never written and reads back the same as an absent id.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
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

        private int _status = default(int);
        /// <summary>
        /// status is a plain int with no range check; 0 is not sent.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        private string _desc = "";
        [ProtoMember(4, IsRequired = false, Name = @"desc", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        private int _is_exist = default(int);
        /// <summary>
        /// is_exist is an int rather than a bool, so nonzero values other than 1 can arrive; only 0
        /// is left off the wire.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"is_exist", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int is_exist
        {
            get { return _is_exist; }
            set { _is_exist = value; }
        }

        private int _career = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"career", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }

        private int _sex = default(int);
        /// <summary>
        /// career, sex and level share their wire layout with the same members of friend_info and
        /// challenge_player but use different field numbers here (6, 7, 8).
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        private int _level = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private string _player_name = "";
        /// <summary>
        /// player_name is separate from name; the code sets no link between the two strings.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"player_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string player_name
        {
            get { return _player_name; }
            set { _player_name = value; }
        }

        private int _is_new = default(int);
        /// <summary>
        /// is_new, like is_exist, is an int where 0 is the value that is not sent.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"is_new", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int is_new
        {
            get { return _is_new; }
            set { _is_new = value; }
        }

        private string _region_name = "";
        /// <summary>
        /// Field 11 with wire type 2 gives tag byte 0x5A; numbers up to 15 still fit in one tag
        /// byte.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"region_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string region_name
        {
            get { return _region_name; }
            set { _region_name = value; }
        }

        /// <summary>
        /// Keeps unknown fields from a decode so re-encoding the entry keeps them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
