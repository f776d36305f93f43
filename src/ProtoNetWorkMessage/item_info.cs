/*
 * Protobuf message describing one item record: eleven optional scalar fields at tags 1 to 11, two
 * of them 64-bit, followed by five repeated nested lists at tags 12 to 16. Scalars are
 * varint-encoded and dropped when zero. Each list is exposed through a getter over a readonly
 * instance, so protobuf-net appends decoded elements into it and writes every element as its own
 * length-prefixed entry. The four properity lists share an element type and are told apart only by
 * their tag numbers.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"item_info")]
    public class item_info : IExtensible
    {
        public item_info() { }

        /// <summary>
        /// A 64-bit value, so ids beyond the int range round-trip; its varint takes one to ten
        /// bytes depending on magnitude.
        /// </summary>
        private long _id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _item_id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _type = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _count = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private int _index = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private int _bind = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"bind", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bind
        {
            get { return _bind; }
            set { _bind = value; }
        }

        private int _strong_level = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"strong_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int strong_level
        {
            get { return _strong_level; }
            set { _strong_level = value; }
        }

        private int _endure = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"endure", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int endure
        {
            get { return _endure; }
            set { _endure = value; }
        }

        private int _lucky = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"lucky", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lucky
        {
            get { return _lucky; }
            set { _lucky = value; }
        }

        /// <summary>
        /// Stored as a 32-bit int, so values above 2147483647 do not fit and cannot be sent in this
        /// field.
        /// </summary>
        private int _expire_time = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"expire_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int expire_time
        {
            get { return _expire_time; }
            set { _expire_time = value; }
        }

        /// <summary>
        /// Also 64-bit, unlike the neighbouring counters, so it can carry values wider than an int.
        /// </summary>
        private long _rise_star = default(long);
        [ProtoMember(11, IsRequired = false, Name = @"rise_star", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long rise_star
        {
            get { return _rise_star; }
            set { _rise_star = value; }
        }

        /// <summary>
        /// Repeated field 12, not packed: each element is written with key byte 0x62 (12 shifted
        /// left three bits, wire type 2) and a length prefix; an empty list writes nothing.
        /// </summary>
        private readonly List<stone_item_info> _stones = new List<stone_item_info>();
        [ProtoMember(12, Name = @"stones", DataFormat = DataFormat.Default)]
        public List<stone_item_info> stones
        {
            get { return _stones; }
        }

        /// <summary>
        /// The property name is escaped with @ because base is a C# keyword; the wire name stays
        /// base.
        /// </summary>
        private readonly List<properity> _base = new List<properity>();
        [ProtoMember(13, Name = @"base", DataFormat = DataFormat.Default)]
        public List<properity> @base
        {
            get { return _base; }
        }

        /// <summary>
        /// Shares the properity element type with base, base_strong and show_rand; decoding routes
        /// entries by tag, so moving an entry between these lists changes only its key.
        /// </summary>
        private readonly List<properity> _rand = new List<properity>();
        [ProtoMember(14, Name = @"rand", DataFormat = DataFormat.Default)]
        public List<properity> rand
        {
            get { return _rand; }
        }

        /// <summary>
        /// Tag 15 still fits a one-byte key, 0x7A; tag 16 below is the first whose key needs two
        /// varint bytes.
        /// </summary>
        private readonly List<properity> _base_strong = new List<properity>();
        [ProtoMember(15, Name = @"base_strong", DataFormat = DataFormat.Default)]
        public List<properity> base_strong
        {
            get { return _base_strong; }
        }

        /// <summary>
        /// The key for tag 16 is 130, encoded as 0x82 0x01, so each show_rand entry costs one more
        /// byte of framing than entries in the earlier lists.
        /// </summary>
        private readonly List<properity> _show_rand = new List<properity>();
        [ProtoMember(16, Name = @"show_rand", DataFormat = DataFormat.Default)]
        public List<properity> show_rand
        {
            get { return _show_rand; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
