/*
 * Carries a repeated lucky_turntable_item list at tag 1, then seven optional ints at tags 2 to 8:
 * sell_price, shop_id, use_reel_num, count, count_state, ranking and ranking_state. Each int is
 * written as a varint only when it is non-zero, so a new instance with no items serializes to zero
 * bytes. Tags this contract does not declare go into the extension object instead of being
 * dropped.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_lucky_turntable_init")]
    public class gs2c_lucky_turntable_init : IExtensible
    {
        public gs2c_lucky_turntable_init() { }

        /// <summary>
        /// The list is read-only: callers add to it rather than replace it, and protobuf-net
        /// appends decoded items to this same instance.
        /// </summary>
        private readonly List<lucky_turntable_item> _items = new List<lucky_turntable_item>();
        [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
        public List<lucky_turntable_item> items
        {
            get { return _items; }
        }

        /// <summary>
        /// TwosComplement encodes a price of 300 in two bytes, but a negative price would take ten.
        /// </summary>
        private int _sell_price = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"sell_price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sell_price
        {
            get { return _sell_price; }
            set { _sell_price = value; }
        }

        private int _shop_id = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"shop_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int shop_id
        {
            get { return _shop_id; }
            set { _shop_id = value; }
        }

        private int _use_reel_num = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"use_reel_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int use_reel_num
        {
            get { return _use_reel_num; }
            set { _use_reel_num = value; }
        }

        /// <summary>
        /// count and count_state are separate fields, as are ranking and ranking_state. A state of
        /// 0 is never sent and reads back as 0.
        /// </summary>
        private int _count = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private int _count_state = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"count_state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count_state
        {
            get { return _count_state; }
            set { _count_state = value; }
        }

        private int _ranking = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"ranking", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }

        private int _ranking_state = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"ranking_state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ranking_state
        {
            get { return _ranking_state; }
            set { _ranking_state = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
