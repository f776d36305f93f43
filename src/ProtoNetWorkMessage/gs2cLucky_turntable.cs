/*
 * Describes four turntable messages. lucky_turntable_item pairs an item id with a count.
 * gs2c_lucky_turntable_info lists such items along with a free count and one-time and ten-time
 * costs, c2gs_lucky_turntable carries a type, and gs2c_lucky_turntable returns a ret_code with a
 * list of items. The list members have only getters, so protobuf-net fills the list each object
 * already owns instead of replacing it. The three optional ints in the info message start at -1,
 * so a field the sender leaves out reads back as -1, not 0.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoNetWorkMessage
{
    namespace pb
    {
        //@@protoc_insertion_point(namespace_scope)
    }

    [Serializable, ProtoContract(Name = @"lucky_turntable_item")]
    public partial class lucky_turntable_item : ProtoBuf.IExtensible
    {
        public lucky_turntable_item() { }
        private int _item_data_id;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"item_data_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int item_data_id
        {
            get { return _item_data_id; }
            set { _item_data_id = value; }
        }
        /// <summary>
        /// Required varint under tag 2 with key byte 0x10. A count of 0 is still written.
        /// </summary>
        private int _cnt;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"cnt", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int cnt
        {
            get { return _cnt; }
            set { _cnt = value; }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"gs2c_lucky_turntable_info")]
    public partial class gs2c_lucky_turntable_info : ProtoBuf.IExtensible
    {
        public gs2c_lucky_turntable_info() { }
        /// <summary>
        /// The list is created with the object, so turntable_items is never null. Decoding appends
        /// one item for each tag-1 entry, so reading twice into the same instance keeps the items
        /// from both reads.
        /// </summary>
        private readonly List<lucky_turntable_item> _turntable_items = new List<lucky_turntable_item>();

        [ProtoBuf.ProtoMember(1, Name = @"turntable_items", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<lucky_turntable_item> turntable_items
        {
            get
            {
                return this._turntable_items;
            }
        }

        /// <summary>
        /// The initializer and DefaultValue(-1) must agree. protobuf-net skips writing a value
        /// equal to the default, so -1 is never sent, and a missing tag 2 leaves the -1 from the
        /// initializer. A value of 0 is sent, as key 0x10 then 0x00.
        /// </summary>
        private int _left_free_cnt = -1;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"left_free_cnt", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(-1)]
        public int left_free_cnt
        {
            get
            {
                return this._left_free_cnt;
            }
            set
            {
                this._left_free_cnt = value;
            }
        }

        /// <summary>
        /// Follows the same default rule as left_free_cnt, under tag 3 (key byte 0x18). A cost of
        /// -1 is never put on the wire.
        /// </summary>
        private int _cost_one_time = -1;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cost_one_time", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(-1)]
        public int cost_one_time
        {
            get
            {
                return this._cost_one_time;
            }
            set
            {
                this._cost_one_time = value;
            }
        }
        /// <summary>
        /// Uses tag 4 (key byte 0x20) with the same -1 default. Changing only the initializer or
        /// only the attribute would make an omitted field decode to a value the sender never meant.
        /// </summary>
        private int _cost_ten_time = -1;
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cost_ten_time", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(-1)]
        public int cost_ten_time
        {
            get
            {
                return this._cost_ten_time;
            }
            set
            {
                this._cost_ten_time = value;
            }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"c2gs_lucky_turntable")]
    public partial class c2gs_lucky_turntable : IExtensible
    {
        public c2gs_lucky_turntable() { }
        private int _type;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"gs2c_lucky_turntable")]
    public partial class gs2c_lucky_turntable : IExtensible
    {
        public gs2c_lucky_turntable() { }
        /// <summary>
        /// Declared before ret_code but carries tag 2, because tag numbers, not declaration order,
        /// identify fields. Each entry is a length-prefixed lucky_turntable_item with key byte
        /// 0x12, and the list is empty when no entries arrive.
        /// </summary>
        private readonly List<lucky_turntable_item> _item_data_ids = new List<lucky_turntable_item>();

        [ProtoBuf.ProtoMember(2, Name = @"item_data_ids", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<lucky_turntable_item> item_data_ids
        {
            get
            {
                return this._item_data_ids;
            }
        }

        /// <summary>
        /// Tag 1 and required, so a ret_code of 0 is written explicitly as 0x08 0x00.
        /// </summary>
        private int _ret_code;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret_code", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
