/*
 * Describes one discount_item_info entry: eight integers covering the item id, index, count,
 * binding, two prices, a discount and a state, under protobuf fields 1 to 8. All are optional and
 * omitted when 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"discount_item_info")]
    public class discount_item_info : IExtensible
    {
        public discount_item_info() { }

        private int _item_data_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"item_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_data_id
        {
            get { return _item_data_id; }
            set { _item_data_id = value; }
        }

        private int _index = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private int _num = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private int _binded = default(int);
        /// <summary>
        /// binded is an int, not a bool; any nonzero value is written and 0 is skipped.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"binded", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int binded
        {
            get { return _binded; }
            set { _binded = value; }
        }

        private int _price = default(int);
        /// <summary>
        /// Nothing here computes new_price from price and discount or checks them against each
        /// other; each of the three is set and sent on its own, so a caller must keep them
        /// consistent.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }

        private int _new_price = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"new_price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int new_price
        {
            get { return _new_price; }
            set { _new_price = value; }
        }

        private int _discount = default(int);
        /// <summary>
        /// discount is a raw int; the class applies no scale or range to it.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"discount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int discount
        {
            get { return _discount; }
            set { _discount = value; }
        }

        private int _state = default(int);
        /// <summary>
        /// state is a plain int with no matching enum in this code; 0 is the value that is never
        /// written.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Keeps unknown fields from decoding so they survive when the entry is written again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
