/*
 * Declares protobuf-net message contracts: plain classes whose private fields are exposed through
 * properties tagged with ProtoMember, so a protobuf-net serializer writes and reads each value by
 * its tag number. Most members are required scalars encoded as plain varints. A few are optional
 * with a DefaultValue and are left off the wire when they equal it. The player, monster and pet
 * look-info types also carry a repeated list of pos_info entries. Every class implements
 * IExtensible and keeps wire fields it has no member for in a lazily created extension object, so
 * they survive a read-then-write round trip. The classes hold no logic and share no state.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
namespace ProtoNetWorkMessage
{
	/// <summary>
	/// The contract Name and each ProtoMember tag form the wire schema shared with the other end,
	/// so renumbering or reusing a tag breaks compatibility even if the C# property keeps its name.
	/// Tags 1 to 15 cost one key byte and tags 16 to 28 cost two, because the key is (tag &lt;&lt;
	/// 3) | wire type as a varint; for fightingcapacity that is (20 &lt;&lt; 3) | 0 = 160, which
	/// needs two varint bytes.
	/// </summary>
	[Serializable, ProtoContract(Name = @"gs2c_look_info_player")]
	public class gs2c_look_info_player : IExtensible
	{
		private long _id;
		/// <summary>
		/// Unlike the string fields of the monster and npc types, this starts as null rather than
		/// string.Empty, so a fresh instance has no name until one is set or read from the wire.
		/// </summary>
		private string _name;
		private string _leaguename;
		private int _level;
		private int _weapon;
		private int _coat;
		private int _hp;
		private int _hpmax;
		private int _mp;
		private int _mpmax;
		private int _x;
		private int _y;
		private int _z;
		private int _move_speed;
		private int _value_flags;
		private int _charstate;
		private int _titleid;
		private int _viplevel;
		/// <summary>
		/// Readonly and created with the instance, so the list is never null; an empty list writes
		/// nothing for tag 19.
		/// </summary>
		private readonly List<pos_info> _posinfos = new List<pos_info>();
		private int _fightingcapacity;
		private int _ucviplevel;
		private int _wing;
		private int _camp;
		private int _pk;
		private int _weapon_strong;
		private int _attack_speed;
		private int _equip_star;
		private int _leaguerole;
		/// <summary>
		/// Holds wire fields with no matching member; stays null until the extension object is
		/// first requested with createIfMissing set.
		/// </summary>
		private IExtension extensionObject;

		public gs2c_look_info_player() {}

		/// <summary>
		/// TwosComplement writes the value as an ordinary varint, so small non-negative ids are
		/// short: 1 takes one byte, while any negative value is sign-extended and takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// DataFormat.Default for a string means a length-prefixed UTF-8 payload under wire type 2.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"leaguename", DataFormat = DataFormat.Default)]
		public string leaguename
		{
			get { return _leaguename; }
			set { _leaguename = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"weapon", DataFormat = DataFormat.TwosComplement)]
		public int weapon
		{
			get { return _weapon; }
			set { _weapon = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"coat", DataFormat = DataFormat.TwosComplement)]
		public int coat
		{
			get { return _coat; }
			set { _coat = value; }
		}

		[ProtoMember(7, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}

		[ProtoMember(8, IsRequired = true, Name = @"hpmax", DataFormat = DataFormat.TwosComplement)]
		public int hpmax
		{
			get { return _hpmax; }
			set { _hpmax = value; }
		}

		[ProtoMember(9, IsRequired = true, Name = @"mp", DataFormat = DataFormat.TwosComplement)]
		public int mp
		{
			get { return _mp; }
			set { _mp = value; }
		}

		[ProtoMember(10, IsRequired = true, Name = @"mpmax", DataFormat = DataFormat.TwosComplement)]
		public int mpmax
		{
			get { return _mpmax; }
			set { _mpmax = value; }
		}

		/// <summary>
		/// Being required, this is written even when it is 0, costing key 0x58 plus one zero byte;
		/// a value of 300 encodes as the two varint bytes 0xAC 0x02, and -1 as ten bytes.
		/// </summary>
		[ProtoMember(11, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}

		[ProtoMember(12, IsRequired = true, Name = @"y", DataFormat = DataFormat.TwosComplement)]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}

		[ProtoMember(13, IsRequired = true, Name = @"z", DataFormat = DataFormat.TwosComplement)]
		public int z
		{
			get { return _z; }
			set { _z = value; }
		}

		[ProtoMember(14, IsRequired = true, Name = @"move_speed", DataFormat = DataFormat.TwosComplement)]
		public int move_speed
		{
			get { return _move_speed; }
			set { _move_speed = value; }
		}

		[ProtoMember(15, IsRequired = true, Name = @"value_flags", DataFormat = DataFormat.TwosComplement)]
		public int value_flags
		{
			get { return _value_flags; }
			set { _value_flags = value; }
		}

		[ProtoMember(16, IsRequired = true, Name = @"charstate", DataFormat = DataFormat.TwosComplement)]
		public int charstate
		{
			get { return _charstate; }
			set { _charstate = value; }
		}

		[ProtoMember(17, IsRequired = true, Name = @"titleid", DataFormat = DataFormat.TwosComplement)]
		public int titleid
		{
			get { return _titleid; }
			set { _titleid = value; }
		}

		[ProtoMember(18, IsRequired = true, Name = @"viplevel", DataFormat = DataFormat.TwosComplement)]
		public int viplevel
		{
			get { return _viplevel; }
			set { _viplevel = value; }
		}

		/// <summary>
		/// Get-only: protobuf-net adds each decoded pos_info to this existing list instead of
		/// assigning a new one, and writes each element as its own length-prefixed entry under tag
		/// 19. Deserializing into an instance that already holds entries appends to them.
		/// </summary>
		[ProtoMember(19, Name = @"posinfos", DataFormat = DataFormat.Default)]
		public List<pos_info> posinfos
		{
			get { return _posinfos; }
		}

		[ProtoMember(20, IsRequired = true, Name = @"fightingcapacity", DataFormat = DataFormat.TwosComplement)]
		public int fightingcapacity
		{
			get { return _fightingcapacity; }
			set { _fightingcapacity = value; }
		}

		/// <summary>
		/// Optional with DefaultValue 0: a value of 0 is not written at all, and an absent field
		/// leaves the backing field at 0, so a peer cannot tell a sent 0 from a missing value.
		/// </summary>
		[ProtoMember(21, IsRequired = false, Name = @"ucviplevel", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int ucviplevel
		{
			get { return _ucviplevel; }
			set { _ucviplevel = value; }
		}

		[ProtoMember(22, IsRequired = true, Name = @"wing", DataFormat = DataFormat.TwosComplement)]
		public int wing
		{
			get { return _wing; }
			set { _wing = value; }
		}

		[ProtoMember(23, IsRequired = true, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
		public int camp
		{
			get { return _camp; }
			set { _camp = value; }
		}

		[ProtoMember(24, IsRequired = true, Name = @"pk", DataFormat = DataFormat.TwosComplement)]
		public int pk
		{
			get { return _pk; }
			set { _pk = value; }
		}

		[ProtoMember(25, IsRequired = true, Name = @"weapon_strong", DataFormat = DataFormat.TwosComplement)]
		public int weapon_strong
		{
			get { return _weapon_strong; }
			set { _weapon_strong = value; }
		}

		[ProtoMember(26, IsRequired = true, Name = @"attack_speed", DataFormat = DataFormat.TwosComplement)]
		public int attack_speed
		{
			get { return _attack_speed; }
			set { _attack_speed = value; }
		}

		[ProtoMember(27, IsRequired = true, Name = @"equip_star", DataFormat = DataFormat.TwosComplement)]
		public int equip_star
		{
			get { return _equip_star; }
			set { _equip_star = value; }
		}

		[ProtoMember(28, IsRequired = true, Name = @"leaguerole", DataFormat = DataFormat.TwosComplement)]
		public int leaguerole
		{
			get { return _leaguerole; }
			set { _leaguerole = value; }
		}

		/// <summary>
		/// Explicit interface member that protobuf-net calls. With createIfMissing true it creates
		/// the extension object and stores it in extensionObject through the ref argument; with
		/// false it returns whatever is stored, which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Shares the id, hp/mp, position-style ints, move_speed, posinfos and charstate layout of the
	/// player type, but under different tag numbers. Decoding bytes of one type as the other puts
	/// values in the wrong members.
	/// </summary>
	[Serializable, ProtoContract(Name = @"gs2c_look_info_monster")]
	public class gs2c_look_info_monster : IExtensible
	{
		private long _id;
		private int _monster_data_id;
		private int _hp;
		private int _hpmax;
		private int _mp;
		private int _mpmax;
		private int _x;
		private int _y;
		private int _z;
		private int _move_speed;
		/// <summary>
		/// Same append-on-read behaviour as the player list, here under tag 11.
		/// </summary>
		private readonly List<pos_info> _posinfos = new List<pos_info>();
		private int _charstate;
		/// <summary>
		/// Initialised to string.Empty to match the DefaultValue of "" below; an instance whose
		/// league_name is still empty writes nothing for tag 13.
		/// </summary>
		private string _league_name = string.Empty;
		private IExtension extensionObject;

		public gs2c_look_info_monster() {}

		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"monster_data_id", DataFormat = DataFormat.TwosComplement)]
		public int monster_data_id
		{
			get { return _monster_data_id; }
			set { _monster_data_id = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"hpmax", DataFormat = DataFormat.TwosComplement)]
		public int hpmax
		{
			get { return _hpmax; }
			set { _hpmax = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"mp", DataFormat = DataFormat.TwosComplement)]
		public int mp
		{
			get { return _mp; }
			set { _mp = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"mpmax", DataFormat = DataFormat.TwosComplement)]
		public int mpmax
		{
			get { return _mpmax; }
			set { _mpmax = value; }
		}

		[ProtoMember(7, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}

		[ProtoMember(8, IsRequired = true, Name = @"y", DataFormat = DataFormat.TwosComplement)]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}

		[ProtoMember(9, IsRequired = true, Name = @"z", DataFormat = DataFormat.TwosComplement)]
		public int z
		{
			get { return _z; }
			set { _z = value; }
		}

		[ProtoMember(10, IsRequired = true, Name = @"move_speed", DataFormat = DataFormat.TwosComplement)]
		public int move_speed
		{
			get { return _move_speed; }
			set { _move_speed = value; }
		}

		[ProtoMember(11, Name = @"posinfos", DataFormat = DataFormat.Default)]
		public List<pos_info> posinfos
		{
			get { return _posinfos; }
		}

		[ProtoMember(12, IsRequired = true, Name = @"charstate", DataFormat = DataFormat.TwosComplement)]
		public int charstate
		{
			get { return _charstate; }
			set { _charstate = value; }
		}

		/// <summary>
		/// Optional: when the field is absent on the wire the property keeps the empty string from
		/// the initializer.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(13, IsRequired = false, Name = @"league_name", DataFormat = DataFormat.Default)]
		public string league_name
		{
			get { return _league_name; }
			set { _league_name = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has no hp or list members; the two names are the only optional fields and both default to
	/// the empty string.
	/// </summary>
	[Serializable, ProtoContract(Name = @"gs2c_look_info_npc")]
	public class gs2c_look_info_npc : IExtensible
	{
		private long _id;
		private int _npc_data_id;
		private int _x;
		private int _y;
		private int _z;
		/// <summary>
		/// Both name fields start as string.Empty, so they read as empty rather than null when the
		/// message leaves them out.
		/// </summary>
		private string _city_name = string.Empty;
		private string _league_name = string.Empty;
		private IExtension extensionObject;

		public gs2c_look_info_npc() {}

		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"npc_data_id", DataFormat = DataFormat.TwosComplement)]
		public int npc_data_id
		{
			get { return _npc_data_id; }
			set { _npc_data_id = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"y", DataFormat = DataFormat.TwosComplement)]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"z", DataFormat = DataFormat.TwosComplement)]
		public int z
		{
			get { return _z; }
			set { _z = value; }
		}

		/// <summary>
		/// An empty city_name is not written; any non-empty value goes out under tag 6.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(6, IsRequired = false, Name = @"city_name", DataFormat = DataFormat.Default)]
		public string city_name
		{
			get { return _city_name; }
			set { _city_name = value; }
		}

		[DefaultValue("")]
		[ProtoMember(7, IsRequired = false, Name = @"league_name", DataFormat = DataFormat.Default)]
		public string league_name
		{
			get { return _league_name; }
			set { _league_name = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Unlike the other look-info types, this has only x and y in its position-style fields and
	/// adds a count in number.
	/// </summary>
	[Serializable, ProtoContract(Name = @"gs2c_look_info_item")]
	public class gs2c_look_info_item : IExtensible
	{
		private long _id;
		private int _item_data_id;
		private long _owner_id;
		private int _x;
		private int _y;
		private int _number;
		private IExtension extensionObject;

		public gs2c_look_info_item() {}

		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"item_data_id", DataFormat = DataFormat.TwosComplement)]
		public int item_data_id
		{
			get { return _item_data_id; }
			set { _item_data_id = value; }
		}

		/// <summary>
		/// Optional long with default 0: an owner_id of 0 is not serialized, and a message without
		/// tag 3 decodes to 0.
		/// </summary>
		[DefaultValue(default(long))]
		[ProtoMember(3, IsRequired = false, Name = @"owner_id", DataFormat = DataFormat.TwosComplement)]
		public long owner_id
		{
			get { return _owner_id; }
			set { _owner_id = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"y", DataFormat = DataFormat.TwosComplement)]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"number", DataFormat = DataFormat.TwosComplement)]
		public int number
		{
			get { return _number; }
			set { _number = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Every member is required, so all six values are written on each serialization, zeros
	/// included.
	/// </summary>
	[Serializable, ProtoContract(Name = @"gs2c_look_info_trap")]
	public class gs2c_look_info_trap : IExtensible
	{
		private long _id;
		private int _trap_data_id;
		private int _x;
		private int _y;
		private int _dx;
		private int _dy;
		private IExtension extensionObject;

		public gs2c_look_info_trap() {}

		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"trap_data_id", DataFormat = DataFormat.TwosComplement)]
		public int trap_data_id
		{
			get { return _trap_data_id; }
			set { _trap_data_id = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"y", DataFormat = DataFormat.TwosComplement)]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}

		/// <summary>
		/// Same varint encoding as x and y; negative values each take ten bytes on the wire.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"dx", DataFormat = DataFormat.TwosComplement)]
		public int dx
		{
			get { return _dx; }
			set { _dx = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"dy", DataFormat = DataFormat.TwosComplement)]
		public int dy
		{
			get { return _dy; }
			set { _dy = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No member uses tag 6, so a tag-6 field arriving from the wire is not mapped to any property.
	/// It is kept in the extension object and written back out on reserialization.
	/// </summary>
	[Serializable, ProtoContract(Name = @"gs2c_look_info_pet")]
	public class gs2c_look_info_pet : IExtensible
	{
		private long _id;
		private long _master_id;
		private int _pet_type;
		private int _data_id;
		/// <summary>
		/// Starts as null like the player name; there is no initializer or DefaultValue on this
		/// required string.
		/// </summary>
		private string _name;
		private int _hp;
		private int _hp_max;
		private int _mp;
		private int _mp_max;
		private int _x;
		private int _y;
		private int _move_speed;
		private readonly List<pos_info> _posinfos = new List<pos_info>();
		private int _charstate;
		private int _first;
		private int _level;
		private IExtension extensionObject;

		public gs2c_look_info_pet() {}

		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"master_id", DataFormat = DataFormat.TwosComplement)]
		public long master_id
		{
			get { return _master_id; }
			set { _master_id = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"pet_type", DataFormat = DataFormat.TwosComplement)]
		public int pet_type
		{
			get { return _pet_type; }
			set { _pet_type = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"data_id", DataFormat = DataFormat.TwosComplement)]
		public int data_id
		{
			get { return _data_id; }
			set { _data_id = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Numbering jumps from 5 to 7 here; new members must not be given tag 6 without agreeing
		/// on it with the other end, since old data could then decode into them.
		/// </summary>
		[ProtoMember(7, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}

		[ProtoMember(8, IsRequired = true, Name = @"hp_max", DataFormat = DataFormat.TwosComplement)]
		public int hp_max
		{
			get { return _hp_max; }
			set { _hp_max = value; }
		}

		[ProtoMember(9, IsRequired = true, Name = @"mp", DataFormat = DataFormat.TwosComplement)]
		public int mp
		{
			get { return _mp; }
			set { _mp = value; }
		}

		[ProtoMember(10, IsRequired = true, Name = @"mp_max", DataFormat = DataFormat.TwosComplement)]
		public int mp_max
		{
			get { return _mp_max; }
			set { _mp_max = value; }
		}

		[ProtoMember(11, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}

		[ProtoMember(12, IsRequired = true, Name = @"y", DataFormat = DataFormat.TwosComplement)]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}

		[ProtoMember(13, IsRequired = true, Name = @"move_speed", DataFormat = DataFormat.TwosComplement)]
		public int move_speed
		{
			get { return _move_speed; }
			set { _move_speed = value; }
		}

		/// <summary>
		/// Get-only list filled by appending during deserialization; tag 14 in this type.
		/// </summary>
		[ProtoMember(14, Name = @"posinfos", DataFormat = DataFormat.Default)]
		public List<pos_info> posinfos
		{
			get { return _posinfos; }
		}

		[ProtoMember(15, IsRequired = true, Name = @"charstate", DataFormat = DataFormat.TwosComplement)]
		public int charstate
		{
			get { return _charstate; }
			set { _charstate = value; }
		}

		[ProtoMember(16, IsRequired = true, Name = @"first", DataFormat = DataFormat.TwosComplement)]
		public int first
		{
			get { return _first; }
			set { _first = value; }
		}

		[ProtoMember(17, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds a single required id; the message carries nothing else besides any unknown fields in
	/// the extension object.
	/// </summary>
	[Serializable, ProtoContract(Name = @"gs2c_remove_pet")]
	public class gs2c_remove_pet : IExtensible
	{
		private long _id;
		private IExtension extensionObject;

		public gs2c_remove_pet() {}

		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Its own tag order differs from the pet look-info type: data_id is tag 2 and pet_type is tag
	/// 3 here, the reverse of that type.
	/// </summary>
	[Serializable, ProtoContract(Name = @"gs2c_pet_info")]
	public class gs2c_pet_info : IExtensible
	{
		private long _id;
		private int _data_id;
		private int _pet_type;
		private int _speed;
		private int _hp;
		private int _hp_max;
		private IExtension extensionObject;

		public gs2c_pet_info() {}

		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"data_id", DataFormat = DataFormat.TwosComplement)]
		public int data_id
		{
			get { return _data_id; }
			set { _data_id = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"pet_type", DataFormat = DataFormat.TwosComplement)]
		public int pet_type
		{
			get { return _pet_type; }
			set { _pet_type = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
		public int speed
		{
			get { return _speed; }
			set { _speed = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"hp_max", DataFormat = DataFormat.TwosComplement)]
		public int hp_max
		{
			get { return _hp_max; }
			set { _hp_max = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three required ints, all written on every serialization even when zero.
	/// </summary>
	[Serializable, ProtoContract(Name = @"player_skill_info")]
	public class player_skill_info : IExtensible
	{
		private int _skill_id;
		private int _cdtime;
		private int _place;
		private IExtension extensionObject;

		public player_skill_info() {}

		[ProtoMember(1, IsRequired = true, Name = @"skill_id", DataFormat = DataFormat.TwosComplement)]
		public int skill_id
		{
			get { return _skill_id; }
			set { _skill_id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"cdtime", DataFormat = DataFormat.TwosComplement)]
		public int cdtime
		{
			get { return _cdtime; }
			set { _cdtime = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"place", DataFormat = DataFormat.TwosComplement)]
		public int place
		{
			get { return _place; }
			set { _place = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// duration and total_time are 64-bit, while buff_id and power_percent are 32-bit; both kinds
	/// use the same varint encoding on the wire.
	/// </summary>
	[Serializable, ProtoContract(Name = @"player_buff_info")]
	public class player_buff_info : IExtensible
	{
		private int _buff_id;
		/// <summary>
		/// As a long varint, a value up to 127 fits in one byte and 128 needs two (0x80 0x01).
		/// </summary>
		private long _duration;
		private long _total_time;
		private int _power_percent;
		private IExtension extensionObject;

		public player_buff_info() {}

		[ProtoMember(1, IsRequired = true, Name = @"buff_id", DataFormat = DataFormat.TwosComplement)]
		public int buff_id
		{
			get { return _buff_id; }
			set { _buff_id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"duration", DataFormat = DataFormat.TwosComplement)]
		public long duration
		{
			get { return _duration; }
			set { _duration = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"total_time", DataFormat = DataFormat.TwosComplement)]
		public long total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}

		/// <summary>
		/// Optional with default 0, so a power_percent of 0 is dropped from the output and a
		/// missing field decodes to 0.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name = @"power_percent", DataFormat = DataFormat.TwosComplement)]
		public int power_percent
		{
			get { return _power_percent; }
			set { _power_percent = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A minimal id/value pair contract; both fields are required ints.
	/// </summary>
	[Serializable, ProtoContract(Name = @"properity")]
	public class properity : IExtensible
	{
		private int _id;
		private int _value;
		private IExtension extensionObject;

		public properity() {}

		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// The property is itself called value. Inside its setter, value is the setter's implicit
		/// parameter, so the assignment stores the incoming number in _value rather than reading
		/// the property.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
