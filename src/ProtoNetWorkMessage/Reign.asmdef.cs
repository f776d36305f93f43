/*
 * Declares the protobuf-net contracts for an auction exchange and a ranking exchange: c2gs_ and
 * gs2c_ messages that pair up by shared suffix, plus rank_info and role_attr, which the other
 * messages carry nested. A sender fills a message's properties and passes it to a protobuf-net
 * serializer, which writes each member under its ProtoMember tag in tag order. The receiving
 * serializer creates an instance through the empty constructor and sets members tag by tag.
 * Repeated members such as auctions and rank_list are read-only lists filled in place. Every type
 * keeps unrecognised tags in its own extension store so they survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// Four-int request with every member required, so protobuf-net writes all four tags even when
    /// a value is zero. An all-zero message is therefore eight bytes: a one-byte key and a one-byte
    /// varint for each field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_auction_flip")]
    public class c2gs_auction_flip : IExtensible
    {
        /// <summary>
        /// Deserialization creates instances through this parameterless constructor before
        /// assigning members, so keep it when adding other constructors.
        /// </summary>
        public c2gs_auction_flip() {}
        
        private int _op_type;
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 1 fits in one byte and 300 takes two.
        /// Any negative value is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"op_type", DataFormat = DataFormat.TwosComplement)]
        public int op_type
        {
            // Plain backing-field accessors with no validation on set, so any int, negatives
            // included, is accepted and serialized exactly as given.
            get { return _op_type; }
            set { _op_type = value; }
        }
        private int _page;
        /// <summary>
        /// Tag numbers, not property names or declaration order, identify members on the wire;
        /// renumbering tag 2 would leave page unreadable to a peer still using the old number.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        private int _sort_type;
        [ProtoMember(3, IsRequired = true, Name = @"sort_type", DataFormat = DataFormat.TwosComplement)]
        public int sort_type
        {
            get { return _sort_type; }
            set { _sort_type = value; }
        }
        private int _type;
        /// <summary>
        /// The binary format carries only the tag, 4 here, so renaming the property leaves the
        /// bytes unchanged, while changing the tag does not.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Starts null and holds any fields whose tags this contract does not declare. protobuf-net
        /// writes them back out on serialization, so a relayed message keeps data it could not
        /// interpret.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface member used by protobuf-net rather than by callers. With
        /// createIfMissing false it returns the current store, which may still be null; with true
        /// it allocates a store on first use and caches it in extensionObject through the ref
        /// parameter.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply carrying a required page plus a repeated list of auction_info entries. An empty list
    /// writes nothing for tag 2, so only the page tag is certain to appear.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_auction_flip")]
    public class gs2c_auction_flip : IExtensible
    {
        public gs2c_auction_flip() {}
        
        private int _page;
        [ProtoMember(1, IsRequired = true, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so protobuf-net reads tag 2 by adding each decoded element to
        /// this existing list. Deserializing into an instance that already holds entries therefore
        /// appends rather than replaces.
        /// </summary>
        private readonly List<auction_info> _auctions = new List<auction_info>();
        /// <summary>
        /// There is no IsRequired because a repeated member has no single value to force out; each
        /// element is written as its own length-prefixed tag-2 record.
        /// </summary>
        [ProtoMember(2, Name = @"auctions", DataFormat = DataFormat.Default)]
        public List<auction_info> auctions
        {
            // No setter, so an object initializer cannot assign auctions; callers add to or clear
            // the returned list instead.
            get { return _auctions; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Five required members, a long item_id followed by four ints, all varint-encoded. A
    /// zero-filled request is ten bytes and grows only as values get larger or go negative.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_auction_up")]
    public class c2gs_auction_up : IExtensible
    {
        public c2gs_auction_up() {}
        
        /// <summary>
        /// The long uses the same varint scheme as the ints: values up to 127 take one byte, while
        /// 2^40 needs 41 bits and so takes six.
        /// </summary>
        private long _item_id;
        [ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private int _num;
        [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// price is an int while item_id is a long, so this field cannot carry values above
        /// int.MaxValue.
        /// </summary>
        private int _price;
        [ProtoMember(3, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private int _broadcast;
        [ProtoMember(4, IsRequired = true, Name = @"broadcast", DataFormat = DataFormat.TwosComplement)]
        public int broadcast
        {
            get { return _broadcast; }
            set { _broadcast = value; }
        }
        private int _time_type;
        [ProtoMember(5, IsRequired = true, Name = @"time_type", DataFormat = DataFormat.TwosComplement)]
        public int time_type
        {
            get { return _time_type; }
            set { _time_type = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Single required int. Because IsRequired forces the tag out, even a ret of zero produces a
    /// two-byte message rather than an empty one.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_auction_up")]
    public class gs2c_auction_up : IExtensible
    {
        public gs2c_auction_up() {}
        
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Targets an entry by a long id and carries an int price. The tags and types match
    /// c2gs_auction_buy exactly, so the bytes alone cannot tell the two apart; only the surrounding
    /// framing selects which contract is decoded.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_auction_down")]
    public class c2gs_auction_down : IExtensible
    {
        public c2gs_auction_down() {}
        
        private long _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _price;
        [ProtoMember(2, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply holding only a required long id under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_auction_down")]
    public class gs2c_auction_down : IExtensible
    {
        public gs2c_auction_down() {}
        
        private long _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same shape as c2gs_auction_down, so a decoder handed the wrong one of the two reads the
    /// bytes without error.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_auction_buy")]
    public class c2gs_auction_buy : IExtensible
    {
        public c2gs_auction_buy() {}
        
        private long _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _price;
        [ProtoMember(2, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The tag order is reversed from the request: here type is tag 1 and id is tag 2, while
    /// c2gs_auction_buy puts id at tag 1. Copying between the two must go by property, not by tag.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_auction_buy")]
    public class gs2c_auction_buy : IExtensible
    {
        public gs2c_auction_buy() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private long _id;
        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Element type of the rank lists. Only rank is required; the other thirteen members are
    /// optional with DefaultValue attributes, so protobuf-net omits any that equal their default.
    /// An entry with rank 5 and everything else at default costs two bytes, plus the key and length
    /// prefix the parent list adds.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rank_info")]
    public class rank_info : IExtensible
    {
        public rank_info() {}
        
        private int _rank;
        [ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// The initializer and DefaultValue must agree. A value equal to the default is skipped on
        /// write, and an absent tag leaves the initializer in place on read. If DefaultValue were 5
        /// and the initializer 0, a sent 5 would be omitted and read back as 0.
        /// </summary>
        private long _player_id = default(long);
        [DefaultValue(default(long))]
        [ProtoMember(2, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        /// <summary>
        /// Strings use DataFormat.Default, a length-prefixed UTF-8 encoding. As with the numeric
        /// members, a value equal to DefaultValue is skipped on write, and the initializer stands
        /// when the tag is absent.
        /// </summary>
        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _career = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"career", DataFormat = DataFormat.TwosComplement)]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }
        /// <summary>
        /// The optional numeric members all follow one pattern, a TwosComplement varint with a zero
        /// default, so only nonzero values cost bytes on the wire.
        /// </summary>
        private int _fight = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"fight", DataFormat = DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        private string _league_name = "";
        [DefaultValue("")]
        [ProtoMember(6, IsRequired = false, Name = @"league_name", DataFormat = DataFormat.Default)]
        public string league_name
        {
            get { return _league_name; }
            set { _league_name = value; }
        }
        private int _level = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _num = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _max_num = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name = @"max_num", DataFormat = DataFormat.TwosComplement)]
        public int max_num
        {
            get { return _max_num; }
            set { _max_num = value; }
        }
        private int _wing_name_id = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name = @"wing_name_id", DataFormat = DataFormat.TwosComplement)]
        public int wing_name_id
        {
            get { return _wing_name_id; }
            set { _wing_name_id = value; }
        }
        private int _wing_level = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(11, IsRequired = false, Name = @"wing_level", DataFormat = DataFormat.TwosComplement)]
        public int wing_level
        {
            get { return _wing_level; }
            set { _wing_level = value; }
        }
        private int _coin = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(12, IsRequired = false, Name = @"coin", DataFormat = DataFormat.TwosComplement)]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        private int _lianyu_level = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(13, IsRequired = false, Name = @"lianyu_level", DataFormat = DataFormat.TwosComplement)]
        public int lianyu_level
        {
            get { return _lianyu_level; }
            set { _lianyu_level = value; }
        }
        /// <summary>
        /// Tag 14 is the highest used here. A new member needs a fresh tag above it, because
        /// reusing a lower number would make existing peers decode it as an older member.
        /// </summary>
        private int _vip = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(14, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request holding one required int; a member named type also opens gs2c_rank_open and both
    /// rank_flip contracts.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_rank_open")]
    public class c2gs_rank_open : IExtensible
    {
        public c2gs_rank_open() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Combines a list of rank_info entries with three required ints. The list sits at tag 2
    /// between type and my_rank, and protobuf-net writes in tag order, so the bytes run type,
    /// entries, my_rank, all_rank_num.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_rank_open")]
    public class gs2c_rank_open : IExtensible
    {
        public gs2c_rank_open() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Appends on read like the auction list. Each rank_info is decoded into a fresh instance
        /// built through its parameterless constructor, so any members it does not receive keep
        /// their initializers.
        /// </summary>
        private readonly List<rank_info> _rank_list = new List<rank_info>();
        [ProtoMember(2, Name = @"rank_list", DataFormat = DataFormat.Default)]
        public List<rank_info> rank_list
        {
            get { return _rank_list; }
        }
        private int _my_rank;
        [ProtoMember(3, IsRequired = true, Name = @"my_rank", DataFormat = DataFormat.TwosComplement)]
        public int my_rank
        {
            get { return _my_rank; }
            set { _my_rank = value; }
        }
        private int _all_rank_num;
        [ProtoMember(4, IsRequired = true, Name = @"all_rank_num", DataFormat = DataFormat.TwosComplement)]
        public int all_rank_num
        {
            get { return _all_rank_num; }
            set { _all_rank_num = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request carrying only a required long player_id; the reply type also opens with a long
    /// player_id at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_rank_look")]
    public class c2gs_rank_look : IExtensible
    {
        public c2gs_rank_look() {}
        
        private long _player_id;
        [ProtoMember(1, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Nested value of gs2c_rank_look.attr with 27 required ints at tags 1 through 27. Since every
    /// member is required, an all-zero role_attr still takes 66 bytes: fifteen one-byte keys for
    /// tags 1–15, twelve two-byte keys for tags 16–27, and one byte per zero value.
    /// </summary>
    [Serializable, ProtoContract(Name = @"role_attr")]
    public class role_attr : IExtensible
    {
        public role_attr() {}
        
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
        /// Nothing here relates the _top and _bottom values to each other; any ordering between
        /// them is left to whoever fills the message.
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
        /// From tag 16 onward each key takes two bytes instead of one, so each of these members
        /// costs one byte more per message than the first fifteen.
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
        private int _speed;
        [ProtoMember(21, IsRequired = true, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        private int _hp;
        [ProtoMember(22, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private int _mp;
        [ProtoMember(23, IsRequired = true, Name = @"mp", DataFormat = DataFormat.TwosComplement)]
        public int mp
        {
            get { return _mp; }
            set { _mp = value; }
        }
        private int _camp_id;
        [ProtoMember(24, IsRequired = true, Name = @"camp_id", DataFormat = DataFormat.TwosComplement)]
        public int camp_id
        {
            get { return _camp_id; }
            set { _camp_id = value; }
        }
        private int _career;
        [ProtoMember(25, IsRequired = true, Name = @"career", DataFormat = DataFormat.TwosComplement)]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }
        private int _title;
        [ProtoMember(26, IsRequired = true, Name = @"title", DataFormat = DataFormat.TwosComplement)]
        public int title
        {
            get { return _title; }
            set { _title = value; }
        }
        private int _vip;
        [ProtoMember(27, IsRequired = true, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply with required scalar members, a repeated item_info list under tag 7 and an optional
    /// nested role_attr under tag 8.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_rank_look")]
    public class gs2c_rank_look : IExtensible
    {
        public gs2c_rank_look() {}
        
        private long _player_id;
        [ProtoMember(1, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        /// <summary>
        /// Unlike the strings in rank_info, this one has no initializer or DefaultValue, so a fresh
        /// instance holds null until the property is set or read from the wire.
        /// </summary>
        private string _name;
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _level;
        [ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private string _league_name;
        [ProtoMember(4, IsRequired = true, Name = @"league_name", DataFormat = DataFormat.Default)]
        public string league_name
        {
            get { return _league_name; }
            set { _league_name = value; }
        }
        private int _pk;
        [ProtoMember(5, IsRequired = true, Name = @"pk", DataFormat = DataFormat.TwosComplement)]
        public int pk
        {
            get { return _pk; }
            set { _pk = value; }
        }
        private int _fight;
        [ProtoMember(6, IsRequired = true, Name = @"fight", DataFormat = DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        /// <summary>
        /// Getter-only list filled in place on read, like the other repeated members; an empty list
        /// puts no tag-7 bytes on the wire.
        /// </summary>
        private readonly List<item_info> _equips = new List<item_info>();
        [ProtoMember(7, Name = @"equips", DataFormat = DataFormat.Default)]
        public List<item_info> equips
        {
            get { return _equips; }
        }
        /// <summary>
        /// Optional nested message defaulting to null: it is skipped on write when null and stays
        /// null when tag 8 is absent, so readers must check before dereferencing. When present it
        /// is written length-prefixed, so an all-zero role_attr costs a one-byte key, a one-byte
        /// length and the 66-byte body.
        /// </summary>
        private role_attr _attr = null;
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name = @"attr", DataFormat = DataFormat.Default)]
        public role_attr attr
        {
            get { return _attr; }
            set { _attr = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required ints, type then page. gs2c_rank_flip puts its page at tag 3 after the list, so
    /// page carries a different tag in each direction.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_rank_flip")]
    public class c2gs_rank_flip : IExtensible
    {
        public c2gs_rank_flip() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _page;
        [ProtoMember(2, IsRequired = true, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same type and rank_list pair as gs2c_rank_open, with page at tag 3 where that reply has
    /// my_rank; both decode their list into the same rank_info element type.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_rank_flip")]
    public class gs2c_rank_flip : IExtensible
    {
        public gs2c_rank_flip() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private readonly List<rank_info> _rank_list = new List<rank_info>();
        [ProtoMember(2, Name = @"rank_list", DataFormat = DataFormat.Default)]
        public List<rank_info> rank_list
        {
            get { return _rank_list; }
        }
        private int _page;
        [ProtoMember(3, IsRequired = true, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Single required id, which is an int here while the auction contracts carry id as a long, so
    /// values beyond int range cannot be sent in this field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_rank_reward_info")]
    public class c2gs_rank_reward_info : IExtensible
    {
        public c2gs_rank_reward_info() {}
        
        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// As in every contract here, the extension store belongs to one instance, so unknown
        /// fields read into one message are not carried over to another.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
