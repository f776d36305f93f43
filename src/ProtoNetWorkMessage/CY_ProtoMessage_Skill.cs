/*
 * Defines protobuf-net contracts for fight stats, single-property updates and skill cast, effect
 * and stop messages. gs2c_skill_effect holds a list of skill_effect, and each of those holds a
 * list of role_effect_info. One message can therefore describe several targets with several
 * effects each. Scalars are required and TwosComplement-encoded; ids and times are long while
 * stats are int. Each class keeps an IExtension slot that carries undeclared fields through a read
 * and back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoNetWorkMessage
{

    /// <summary>
    /// All 21 fields are required, with contiguous tags 1 to 21, so every message carries the full
    /// stat block even when most values are zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_player_fight_property")]
    public class gs2c_player_fight_property : IExtensible
    {
        private int _luck;
        [ProtoMember(1, IsRequired = true, Name = @"luck", DataFormat = DataFormat.TwosComplement)]
        public int luck
        {
            get { return _luck; }
            set { _luck = value; }
        }
        private int _curse;
        [ProtoMember(2, IsRequired = true, Name = @"curse", DataFormat = DataFormat.TwosComplement)]
        public int curse
        {
            get { return _curse; }
            set { _curse = value; }
        }
        /// <summary>
        /// The top and bottom bounds travel as separate fields. Nothing here checks that top is at
        /// least bottom.
        /// </summary>
        private int _phy_attack_top;
        [ProtoMember(3, IsRequired = true, Name = @"phy_attack_top", DataFormat = DataFormat.TwosComplement)]
        public int phy_attack_top
        {
            get { return _phy_attack_top; }
            set { _phy_attack_top = value; }
        }
        private int _phy_attack_bottom;
        [ProtoMember(4, IsRequired = true, Name = @"phy_attack_bottom", DataFormat = DataFormat.TwosComplement)]
        public int phy_attack_bottom
        {
            get { return _phy_attack_bottom; }
            set { _phy_attack_bottom = value; }
        }
        private int _phy_defence;
        [ProtoMember(5, IsRequired = true, Name = @"phy_defence", DataFormat = DataFormat.TwosComplement)]
        public int phy_defence
        {
            get { return _phy_defence; }
            set { _phy_defence = value; }
        }
        private int _magic_attack_top;
        [ProtoMember(6, IsRequired = true, Name = @"magic_attack_top", DataFormat = DataFormat.TwosComplement)]
        public int magic_attack_top
        {
            get { return _magic_attack_top; }
            set { _magic_attack_top = value; }
        }
        private int _magic_attack_bottom;
        [ProtoMember(7, IsRequired = true, Name = @"magic_attack_bottom", DataFormat = DataFormat.TwosComplement)]
        public int magic_attack_bottom
        {
            get { return _magic_attack_bottom; }
            set { _magic_attack_bottom = value; }
        }
        private int _magic_defence;
        [ProtoMember(8, IsRequired = true, Name = @"magic_defence", DataFormat = DataFormat.TwosComplement)]
        public int magic_defence
        {
            get { return _magic_defence; }
            set { _magic_defence = value; }
        }
        private int _dow_attack_top;
        [ProtoMember(9, IsRequired = true, Name = @"dow_attack_top", DataFormat = DataFormat.TwosComplement)]
        public int dow_attack_top
        {
            get { return _dow_attack_top; }
            set { _dow_attack_top = value; }
        }
        private int _dow_attack_bottom;
        [ProtoMember(10, IsRequired = true, Name = @"dow_attack_bottom", DataFormat = DataFormat.TwosComplement)]
        public int dow_attack_bottom
        {
            get { return _dow_attack_bottom; }
            set { _dow_attack_bottom = value; }
        }
        private int _dodge;
        [ProtoMember(11, IsRequired = true, Name = @"dodge", DataFormat = DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge; }
            set { _dodge = value; }
        }
        private int _hit;
        [ProtoMember(12, IsRequired = true, Name = @"hit", DataFormat = DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit; }
            set { _hit = value; }
        }
        private int _crit;
        [ProtoMember(13, IsRequired = true, Name = @"crit", DataFormat = DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit; }
            set { _crit = value; }
        }
        private int _crit_damage;
        [ProtoMember(14, IsRequired = true, Name = @"crit_damage", DataFormat = DataFormat.TwosComplement)]
        public int crit_damage
        {
            get { return _crit_damage; }
            set { _crit_damage = value; }
        }
        private int _resist;
        [ProtoMember(15, IsRequired = true, Name = @"resist", DataFormat = DataFormat.TwosComplement)]
        public int resist
        {
            get { return _resist; }
            set { _resist = value; }
        }
        /// <summary>
        /// From this tag onward the field key needs two bytes. The key is tag×8 plus wire type 0,
        /// so tag 16 gives 128, which is past the one-byte varint limit of 127.
        /// </summary>
        private int _ductility;
        [ProtoMember(16, IsRequired = true, Name = @"ductility", DataFormat = DataFormat.TwosComplement)]
        public int ductility
        {
            get { return _ductility; }
            set { _ductility = value; }
        }
        private int _suck;
        [ProtoMember(17, IsRequired = true, Name = @"suck", DataFormat = DataFormat.TwosComplement)]
        public int suck
        {
            get { return _suck; }
            set { _suck = value; }
        }
        private int _attack_speed;
        [ProtoMember(18, IsRequired = true, Name = @"attack_speed", DataFormat = DataFormat.TwosComplement)]
        public int attack_speed
        {
            get { return _attack_speed; }
            set { _attack_speed = value; }
        }
        private int _rebound;
        [ProtoMember(19, IsRequired = true, Name = @"rebound", DataFormat = DataFormat.TwosComplement)]
        public int rebound
        {
            get { return _rebound; }
            set { _rebound = value; }
        }
        private int _ignore_def;
        [ProtoMember(20, IsRequired = true, Name = @"ignore_def", DataFormat = DataFormat.TwosComplement)]
        public int ignore_def
        {
            get { return _ignore_def; }
            set { _ignore_def = value; }
        }
        /// <summary>
        /// Like the other stats, this value is an int, so a negative value costs ten bytes on the
        /// wire.
        /// </summary>
        private int _fight;
        [ProtoMember(21, IsRequired = true, Name = @"fight", DataFormat = DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Sends one stat as a type code plus a long value. The long is wider than the int fields of
    /// gs2c_player_fight_property, so a value above the int range cannot be copied back into that
    /// message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_player_single_property")]
    public class gs2c_player_single_property : IExtensible
    {

        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private long _value;
        [ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public long value
        {
            get { return _value; }
            // value on the right is the setter's implicit argument keyword, not this property, so
            // no recursion occurs.
            set { _value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Adds player_id at tag 1, which moves type and value to tags 2 and 3. Its bytes therefore do
    /// not decode correctly as gs2c_player_single_property.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_player_single_property_sync")]
    public class gs2c_player_single_property_sync : IExtensible
    {

        private long _player_id;
        [ProtoMember(1, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private int _type;
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private long _value;
        [ProtoMember(3, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public long value
        {
            get { return _value; }
            // value here is the setter's argument keyword and shadows the property name.
            set { _value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Element type of skill_effect.effects: an effect_type code paired with one int of data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"role_effect_info")]
    public class role_effect_info : IExtensible
    {

        private int _effect_type;
        [ProtoMember(1, IsRequired = true, Name = @"effect_type", DataFormat = DataFormat.TwosComplement)]
        public int effect_type
        {
            get { return _effect_type; }
            set { _effect_type = value; }
        }
        private int _data;
        [ProtoMember(2, IsRequired = true, Name = @"data", DataFormat = DataFormat.TwosComplement)]
        public int data
        {
            get { return _data; }
            set { _data = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Puts skill_id at tag 1, targetid at 2 and time at 3. gs2c_use_skill numbers its fields
    /// differently, so the two cannot be read as each other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_use_skill")]
    public class c2gs_use_skill : IExtensible
    {

        private int _skill_id;
        [ProtoMember(1, IsRequired = true, Name = @"skill_id", DataFormat = DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }
        private long _targetid;
        [ProtoMember(2, IsRequired = true, Name = @"targetid", DataFormat = DataFormat.TwosComplement)]
        public long targetid
        {
            get { return _targetid; }
            set { _targetid = value; }
        }
        /// <summary>
        /// time is a long varint. For example, 1,000,000 needs 3 bytes, because it lies between
        /// 2^14 and 2^21.
        /// </summary>
        private long _time;
        [ProtoMember(3, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Tags run casterid 1, skillid 2, targetid 3 and time 4. A receiver must decode with exactly
    /// this layout.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_use_skill")]
    public class gs2c_use_skill : IExtensible
    {

        private long _casterid;
        [ProtoMember(1, IsRequired = true, Name = @"casterid", DataFormat = DataFormat.TwosComplement)]
        public long casterid
        {
            get { return _casterid; }
            set { _casterid = value; }
        }
        private int _skillid;
        [ProtoMember(2, IsRequired = true, Name = @"skillid", DataFormat = DataFormat.TwosComplement)]
        public int skillid
        {
            get { return _skillid; }
            set { _skillid = value; }
        }
        private long _targetid;
        [ProtoMember(3, IsRequired = true, Name = @"targetid", DataFormat = DataFormat.TwosComplement)]
        public long targetid
        {
            get { return _targetid; }
            set { _targetid = value; }
        }
        private long _time;
        [ProtoMember(4, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Uses tags 3 and 5 only. Peers must use those same numbers, and the gap costs nothing in the
    /// encoding.
    /// </summary>
    [Serializable, ProtoContract(Name = @"skill_effect")]
    public class skill_effect : IExtensible
    {

        /// <summary>
        /// Tag 3 is written even when it is 0, because the field is required.
        /// </summary>
        private long _targetid;
        [ProtoMember(3, IsRequired = true, Name = @"targetid", DataFormat = DataFormat.TwosComplement)]
        public long targetid
        {
            get { return _targetid; }
            set { _targetid = value; }
        }
        /// <summary>
        /// Read-only and never null. protobuf-net adds decoded role_effect_info entries here, each
        /// as its own length-delimited tag-5 record. An empty list sends no tag 5 at all.
        /// </summary>
        private readonly List<role_effect_info> _effects = new List<role_effect_info>();
        [ProtoMember(5, Name = @"effects", DataFormat = DataFormat.Default)]
        public List<role_effect_info> effects
        {
            get { return _effects; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Puts time at tag 2 and skillid at tag 3, while gs2c_use_skill has skillid at 2 and time at
    /// 4. Code that shares decoding between them must respect the difference.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_skill_effect")]
    public class gs2c_skill_effect : IExtensible
    {

        private long _casterid;
        [ProtoMember(1, IsRequired = true, Name = @"casterid", DataFormat = DataFormat.TwosComplement)]
        public long casterid
        {
            get { return _casterid; }
            set { _casterid = value; }
        }
        private long _time;
        [ProtoMember(2, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        private int _skillid;
        [ProtoMember(3, IsRequired = true, Name = @"skillid", DataFormat = DataFormat.TwosComplement)]
        public int skillid
        {
            get { return _skillid; }
            set { _skillid = value; }
        }
        /// <summary>
        /// Each skill_effect is nested as a length-delimited tag-4 record that itself holds nested
        /// effects. The list is read-only, so protobuf-net appends decoded entries to this
        /// instance.
        /// </summary>
        private readonly List<skill_effect> _effectList = new List<skill_effect>();
        [ProtoMember(4, Name = @"effectList", DataFormat = DataFormat.Default)]
        public List<skill_effect> effectList
        {
            get { return _effectList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its three tags match the first three of gs2c_use_skill. A gs2c_use_skill payload read as
    /// this class would therefore load casterid, skillid and targetid and keep time only as
    /// extension data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_stop_skill")]
    public class gs2c_stop_skill : IExtensible
    {

        private long _casterid;
        [ProtoMember(1, IsRequired = true, Name = @"casterid", DataFormat = DataFormat.TwosComplement)]
        public long casterid
        {
            get { return _casterid; }
            set { _casterid = value; }
        }
        private int _skillid;
        [ProtoMember(2, IsRequired = true, Name = @"skillid", DataFormat = DataFormat.TwosComplement)]
        public int skillid
        {
            get { return _skillid; }
            set { _skillid = value; }
        }
        private long _targetid;
        [ProtoMember(3, IsRequired = true, Name = @"targetid", DataFormat = DataFormat.TwosComplement)]
        public long targetid
        {
            get { return _targetid; }
            set { _targetid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
