/*
 * A protobuf-net message of 55 members on tags 1 to 55, made up of: 46 signed 32-bit varints, four
 * 64-bit varints (exp, player_id, create_time and league_id), two strings (league_name and name),
 * and three repeated lists (skills, equips and buffs on tags 36, 50 and 53). Every scalar is
 * optional and is omitted when it equals its default, so an encoded message carries only the
 * members that differ from zero or empty. protobuf-net writes members in tag order. Tags 1 to 15
 * use a one-byte key, while tags 16 to 55 need two bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_player_property")]
    public class gs2c_player_property : IExtensible
    {
        /// <summary>
        /// protobuf-net needs this constructor to create an instance before filling it. All members
        /// start at their defaults, and the lists start empty.
        /// </summary>
        public gs2c_player_property() { }

        /// <summary>
        /// The key for tag 1 as a varint is 0x08. A grid_num of 40 encodes as 0x08 0x28, and a
        /// grid_num of 0 is skipped.
        /// </summary>
        private int _grid_num = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"grid_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int grid_num
        {
            get { return _grid_num; }
            set { _grid_num = value; }
        }

        /// <summary>
        /// warehouse_num is a separate counter from grid_num, and nothing in this class ties the
        /// two together.
        /// </summary>
        private int _warehouse_num = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"warehouse_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int warehouse_num
        {
            get { return _warehouse_num; }
            set { _warehouse_num = value; }
        }

        /// <summary>
        /// Each currency member is a 32-bit signed varint with no range check in its setter. A
        /// negative amount is stored and sent exactly as given, at a cost of ten bytes.
        /// </summary>
        private int _gold = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        private int _bind_gold = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"bind_gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bind_gold
        {
            get { return _bind_gold; }
            set { _bind_gold = value; }
        }

        private int _coin = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"coin", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }

        private int _bind_coin = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"bind_coin", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bind_coin
        {
            get { return _bind_coin; }
            set { _bind_coin = value; }
        }

        /// <summary>
        /// The key for tag 7 is 0x38. A vip_level of 12 encodes as 0x38 0x0C.
        /// </summary>
        private int _vip_level = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"vip_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }

        /// <summary>
        /// total_gold is stored independently of gold, and nothing here keeps the two consistent.
        /// </summary>
        private int _total_gold = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"total_gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int total_gold
        {
            get { return _total_gold; }
            set { _total_gold = value; }
        }

        /// <summary>
        /// Initialized to an empty string rather than null, so a decoded message without tag 9
        /// still returns a non-null value. Strings are written as UTF-8 with a length prefix, after
        /// key 0x4A.
        /// </summary>
        private string _league_name = "";
        [ProtoMember(9, IsRequired = false, Name = @"league_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string league_name
        {
            get { return _league_name; }
            set { _league_name = value; }
        }

        /// <summary>
        /// pk_state and pk on tags 10 and 11 are separate varints. Tags up to 15 keep a one-byte
        /// key; for example, tag 11 uses 0x58.
        /// </summary>
        private int _pk_state = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"pk_state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pk_state
        {
            get { return _pk_state; }
            set { _pk_state = value; }
        }

        private int _pk = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"pk", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pk
        {
            get { return _pk; }
            set { _pk = value; }
        }

        /// <summary>
        /// The top and bottom pairs for phy, magic and dow attack are independent members. The
        /// setters do not check that top is at least bottom.
        /// </summary>
        private int _phy_attack_top = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"phy_attack_top", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int phy_attack_top
        {
            get { return _phy_attack_top; }
            set { _phy_attack_top = value; }
        }

        private int _phy_attack_bottom = default(int);
        [ProtoMember(13, IsRequired = false, Name = @"phy_attack_bottom", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int phy_attack_bottom
        {
            get { return _phy_attack_bottom; }
            set { _phy_attack_bottom = value; }
        }

        private int _magic_attack_top = default(int);
        [ProtoMember(14, IsRequired = false, Name = @"magic_attack_top", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int magic_attack_top
        {
            get { return _magic_attack_top; }
            set { _magic_attack_top = value; }
        }

        private int _magic_attack_bottom = default(int);
        [ProtoMember(15, IsRequired = false, Name = @"magic_attack_bottom", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int magic_attack_bottom
        {
            get { return _magic_attack_bottom; }
            set { _magic_attack_bottom = value; }
        }

        /// <summary>
        /// Tag 16 is the first to need a two-byte key: 16 shifted left by 3 is 128, which is
        /// written as 0x80 0x01. Every member from here to tag 55 therefore costs one more byte
        /// than those above.
        /// </summary>
        private int _dow_attack_top = default(int);
        [ProtoMember(16, IsRequired = false, Name = @"dow_attack_top", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dow_attack_top
        {
            get { return _dow_attack_top; }
            set { _dow_attack_top = value; }
        }

        private int _dow_attack_bottom = default(int);
        [ProtoMember(17, IsRequired = false, Name = @"dow_attack_bottom", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dow_attack_bottom
        {
            get { return _dow_attack_bottom; }
            set { _dow_attack_bottom = value; }
        }

        private int _phy_defence = default(int);
        [ProtoMember(18, IsRequired = false, Name = @"phy_defence", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int phy_defence
        {
            get { return _phy_defence; }
            set { _phy_defence = value; }
        }

        private int _magic_defence = default(int);
        [ProtoMember(19, IsRequired = false, Name = @"magic_defence", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int magic_defence
        {
            get { return _magic_defence; }
            set { _magic_defence = value; }
        }

        /// <summary>
        /// dodge through ignore_def, on tags 20 to 29, are plain 32-bit varints. No scaling or
        /// clamping is applied here, so values go to and come from the wire exactly as set.
        /// </summary>
        private int _dodge = default(int);
        [ProtoMember(20, IsRequired = false, Name = @"dodge", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dodge
        {
            get { return _dodge; }
            set { _dodge = value; }
        }

        private int _hit = default(int);
        [ProtoMember(21, IsRequired = false, Name = @"hit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hit
        {
            get { return _hit; }
            set { _hit = value; }
        }

        private int _crit = default(int);
        [ProtoMember(22, IsRequired = false, Name = @"crit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int crit
        {
            get { return _crit; }
            set { _crit = value; }
        }

        private int _crit_damage = default(int);
        [ProtoMember(23, IsRequired = false, Name = @"crit_damage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int crit_damage
        {
            get { return _crit_damage; }
            set { _crit_damage = value; }
        }

        private int _resist = default(int);
        [ProtoMember(24, IsRequired = false, Name = @"resist", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int resist
        {
            get { return _resist; }
            set { _resist = value; }
        }

        private int _ductility = default(int);
        [ProtoMember(25, IsRequired = false, Name = @"ductility", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ductility
        {
            get { return _ductility; }
            set { _ductility = value; }
        }

        private int _suck = default(int);
        [ProtoMember(26, IsRequired = false, Name = @"suck", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int suck
        {
            get { return _suck; }
            set { _suck = value; }
        }

        private int _attack_speed = default(int);
        [ProtoMember(27, IsRequired = false, Name = @"attack_speed", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int attack_speed
        {
            get { return _attack_speed; }
            set { _attack_speed = value; }
        }

        private int _rebound = default(int);
        [ProtoMember(28, IsRequired = false, Name = @"rebound", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rebound
        {
            get { return _rebound; }
            set { _rebound = value; }
        }

        private int _ignore_def = default(int);
        [ProtoMember(29, IsRequired = false, Name = @"ignore_def", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ignore_def
        {
            get { return _ignore_def; }
            set { _ignore_def = value; }
        }

        /// <summary>
        /// After decoding, a fight value of zero cannot be told apart from an absent tag 30, since
        /// both leave the default.
        /// </summary>
        private int _fight = default(int);
        [ProtoMember(30, IsRequired = false, Name = @"fight", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }

        private int _honor = default(int);
        [ProtoMember(31, IsRequired = false, Name = @"honor", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int honor
        {
            get { return _honor; }
            set { _honor = value; }
        }

        private int _team_set = default(int);
        [ProtoMember(32, IsRequired = false, Name = @"team_set", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int team_set
        {
            get { return _team_set; }
            set { _team_set = value; }
        }

        /// <summary>
        /// wing on tag 33 and wing_value on tag 55 are separate members that this class does not
        /// relate.
        /// </summary>
        private int _wing = default(int);
        [ProtoMember(33, IsRequired = false, Name = @"wing", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int wing
        {
            get { return _wing; }
            set { _wing = value; }
        }

        /// <summary>
        /// exp is 64-bit, so it can hold values beyond int.MaxValue that the 32-bit members cannot.
        /// A value of 5000000000 encodes in five varint bytes after the two-byte key.
        /// </summary>
        private long _exp = default(long);
        [ProtoMember(34, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        /// <summary>
        /// camp_id is on tag 35, after exp on tag 34. Because members are written in tag order,
        /// camp_id comes after exp whenever both are non-zero.
        /// </summary>
        private int _camp_id = default(int);
        [ProtoMember(35, IsRequired = false, Name = @"camp_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int camp_id
        {
            get { return _camp_id; }
            set { _camp_id = value; }
        }

        /// <summary>
        /// A readonly list created with the object. Decoding adds each tag-36 entry in wire order,
        /// and an instance reused for another decode keeps its earlier entries unless cleared.
        /// </summary>
        private readonly List<player_skill_info> _skills = new List<player_skill_info>();
        [ProtoMember(36, Name = @"skills", DataFormat = DataFormat.Default)]
        public List<player_skill_info> skills
        {
            get { return _skills; }
        }

        private int _career = default(int);
        [ProtoMember(37, IsRequired = false, Name = @"career", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }

        /// <summary>
        /// Starts as an empty string, like league_name. name sits on tag 38, so its key takes two
        /// bytes, 0xB2 0x02, before the length prefix.
        /// </summary>
        private string _name = "";
        [ProtoMember(38, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// A 64-bit id that is omitted when zero. As with the other long members, an id of 2 to the
        /// 35th or more needs at least six varint bytes.
        /// </summary>
        private long _player_id = default(long);
        [ProtoMember(39, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        /// <summary>
        /// level is on tag 40, whose key is 0xC0 0x02. A level of 60 adds a single value byte,
        /// 0x3C.
        /// </summary>
        private int _level = default(int);
        [ProtoMember(40, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// speed has no floor in this class. A speed of 0 is omitted and reads back as 0, the same
        /// as an absent tag 41.
        /// </summary>
        private int _speed = default(int);
        [ProtoMember(41, IsRequired = false, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        /// <summary>
        /// hp and hp_total are separate members, and nothing checks that hp stays within hp_total.
        /// mp and mp_total work the same way.
        /// </summary>
        private int _hp = default(int);
        [ProtoMember(42, IsRequired = false, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        private int _hp_total = default(int);
        [ProtoMember(43, IsRequired = false, Name = @"hp_total", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp_total
        {
            get { return _hp_total; }
            set { _hp_total = value; }
        }

        private int _mp = default(int);
        [ProtoMember(44, IsRequired = false, Name = @"mp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mp
        {
            get { return _mp; }
            set { _mp = value; }
        }

        private int _mp_total = default(int);
        [ProtoMember(45, IsRequired = false, Name = @"mp_total", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mp_total
        {
            get { return _mp_total; }
            set { _mp_total = value; }
        }

        /// <summary>
        /// A plain int on tag 46. Its value is not validated against any set of values here.
        /// </summary>
        private int _state = default(int);
        [ProtoMember(46, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// league_role is on tag 47 and is written only when non-zero, independently of league_id
        /// and league_name.
        /// </summary>
        private int _league_role = default(int);
        [ProtoMember(47, IsRequired = false, Name = @"league_role", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int league_role
        {
            get { return _league_role; }
            set { _league_role = value; }
        }

        private int _title = default(int);
        [ProtoMember(48, IsRequired = false, Name = @"title", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// A 64-bit varint with no unit conversion in this class. The setter stores the value as
        /// given, and zero is not sent.
        /// </summary>
        private long _create_time = default(long);
        [ProtoMember(49, IsRequired = false, Name = @"create_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long create_time
        {
            get { return _create_time; }
            set { _create_time = value; }
        }

        /// <summary>
        /// A list of item_info on tag 50 that is never null and can only be changed in place. An
        /// empty list contributes no bytes.
        /// </summary>
        private readonly List<item_info> _equips = new List<item_info>();
        [ProtoMember(50, Name = @"equips", DataFormat = DataFormat.Default)]
        public List<item_info> equips
        {
            get { return _equips; }
        }

        /// <summary>
        /// military_rank and feats on tags 51 and 52 are independent ints, and the class does not
        /// derive one from the other.
        /// </summary>
        private int _military_rank = default(int);
        [ProtoMember(51, IsRequired = false, Name = @"military_rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int military_rank
        {
            get { return _military_rank; }
            set { _military_rank = value; }
        }

        private int _feats = default(int);
        [ProtoMember(52, IsRequired = false, Name = @"feats", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int feats
        {
            get { return _feats; }
            set { _feats = value; }
        }

        /// <summary>
        /// A list of player_buff_info on tag 53. Like skills and equips, it is filled by Add during
        /// decode.
        /// </summary>
        private readonly List<player_buff_info> _buffs = new List<player_buff_info>();
        [ProtoMember(53, Name = @"buffs", DataFormat = DataFormat.Default)]
        public List<player_buff_info> buffs
        {
            get { return _buffs; }
        }

        /// <summary>
        /// Nothing here keeps league_id in step with league_name or league_role. A zero league_id
        /// may therefore arrive alongside a non-empty league_name.
        /// </summary>
        private long _league_id = default(long);
        [ProtoMember(54, IsRequired = false, Name = @"league_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        /// <summary>
        /// The last tag, 55. Any added member must take a tag not used above, because the other
        /// side would decode a reused number into the existing member.
        /// </summary>
        private int _wing_value = default(int);
        [ProtoMember(55, IsRequired = false, Name = @"wing_value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int wing_value
        {
            get { return _wing_value; }
            set { _wing_value = value; }
        }

        /// <summary>
        /// Keeps any unknown tags, such as those above 55, that arrive on read, so a message passed
        /// through unchanged still carries them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
