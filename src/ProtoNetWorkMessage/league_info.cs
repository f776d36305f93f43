/*
 * Protobuf message describing a league in detail. Tags 1 to 21 are scalar fields: two 64-bit ids,
 * three strings and sixteen 32-bit integers. These are followed by a repeated list of
 * league_building messages at tag 22 and a repeated list of plain integers at tag 23. Scalars and
 * strings are dropped from the output when they equal zero or the empty string. Both lists are
 * getter-only over readonly instances, so protobuf-net appends into them on read, and callers add
 * to them before a write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"league_info")]
    public class league_info : IExtensible
    {
        public league_info() { }

        /// <summary>
        /// The 64-bit key of the league; a value of 0 is not serialized, so a decoded league_id of
        /// 0 also results when tag 1 was absent.
        /// </summary>
        private long _league_id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"league_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        /// <summary>
        /// Defaults to the empty string, so a fresh instance, or one decoded without tag 2, returns
        /// "" rather than null.
        /// </summary>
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

        /// <summary>
        /// leader_id and leader_name are independent tags 4 and 5; either can be present without
        /// the other.
        /// </summary>
        private long _leader_id = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"leader_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long leader_id
        {
            get { return _leader_id; }
            set { _leader_id = value; }
        }

        private string _leader_name = "";
        [ProtoMember(5, IsRequired = false, Name = @"leader_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string leader_name
        {
            get { return _leader_name; }
            set { _leader_name = value; }
        }

        private int _camp = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        private int _count = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private int _max_count = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"max_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int max_count
        {
            get { return _max_count; }
            set { _max_count = value; }
        }

        /// <summary>
        /// A 32-bit int: values past 2147483647 cannot be carried, and negative values are accepted
        /// but cost ten bytes.
        /// </summary>
        private int _fight = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"fight", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }

        private int _rank = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// Free text of any length, UTF-8 with a varint length prefix; a 200-byte text takes a
        /// two-byte prefix, 0xC8 0x01.
        /// </summary>
        private string _announcement = "";
        [ProtoMember(11, IsRequired = false, Name = @"announcement", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string announcement
        {
            get { return _announcement; }
            set { _announcement = value; }
        }

        /// <summary>
        /// fund at tag 12 takes the key byte 0x60; a value of 128 then adds two varint bytes, 0x80
        /// 0x01.
        /// </summary>
        private int _fund = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"fund", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fund
        {
            get { return _fund; }
            set { _fund = value; }
        }

        /// <summary>
        /// Kept under its name as it stands; tag 13 is what identifies it on the wire.
        /// </summary>
        private int _wuzi = default(int);
        [ProtoMember(13, IsRequired = false, Name = @"wuzi", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int wuzi
        {
            get { return _wuzi; }
            set { _wuzi = value; }
        }

        private int _flag = default(int);
        [ProtoMember(14, IsRequired = false, Name = @"flag", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        /// <summary>
        /// flag and flag_color, like badge and badge_color, are separate tags; the class does not
        /// tie them together, and each is sent only when nonzero.
        /// </summary>
        private int _flag_color = default(int);
        [ProtoMember(15, IsRequired = false, Name = @"flag_color", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int flag_color
        {
            get { return _flag_color; }
            set { _flag_color = value; }
        }

        private int _badge = default(int);
        [ProtoMember(16, IsRequired = false, Name = @"badge", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int badge
        {
            get { return _badge; }
            set { _badge = value; }
        }

        private int _badge_color = default(int);
        [ProtoMember(17, IsRequired = false, Name = @"badge_color", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int badge_color
        {
            get { return _badge_color; }
            set { _badge_color = value; }
        }

        /// <summary>
        /// role_devote and role_total_devote are independent integers; nothing here keeps one at or
        /// below the other.
        /// </summary>
        private int _role_devote = default(int);
        [ProtoMember(18, IsRequired = false, Name = @"role_devote", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int role_devote
        {
            get { return _role_devote; }
            set { _role_devote = value; }
        }

        private int _role_total_devote = default(int);
        [ProtoMember(19, IsRequired = false, Name = @"role_total_devote", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int role_total_devote
        {
            get { return _role_total_devote; }
            set { _role_total_devote = value; }
        }

        /// <summary>
        /// role is a plain int at tag 20 with no range check, written only when nonzero.
        /// </summary>
        private int _role = default(int);
        [ProtoMember(20, IsRequired = false, Name = @"role", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int role
        {
            get { return _role; }
            set { _role = value; }
        }

        private int _devote = default(int);
        [ProtoMember(21, IsRequired = false, Name = @"devote", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int devote
        {
            get { return _devote; }
            set { _devote = value; }
        }

        /// <summary>
        /// Repeated league_building messages at tag 22, each written as a length-prefixed nested
        /// entry under key 0xB2 0x01; an empty list adds no bytes.
        /// </summary>
        private readonly List<league_building> _league_buildings = new List<league_building>();
        [ProtoMember(22, Name = @"league_buildings", DataFormat = DataFormat.Default)]
        public List<league_building> league_buildings
        {
            get { return _league_buildings; }
        }

        /// <summary>
        /// Repeated ints, not packed: each value gets its own key (tag 23, wire type 0, bytes 0xB8
        /// 0x01) plus its varint, so the list [1, 2] takes six bytes.
        /// </summary>
        private readonly List<int> _league_props = new List<int>();
        [ProtoMember(23, Name = @"league_props", DataFormat = DataFormat.TwosComplement)]
        public List<int> league_props
        {
            get { return _league_props; }
        }

        /// <summary>
        /// Receives any tag this class does not declare, so extra fields from a sender are kept and
        /// written again on re-serialize.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
