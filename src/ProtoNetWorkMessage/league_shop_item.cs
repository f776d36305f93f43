/*
 * Maps one shop entry onto a protobuf message of seven optional int fields, numbered 1 to 7, which
 * protobuf-net reads and writes through the attributed properties. The properties hold no logic,
 * so ranges such as a positive price or limit are not enforced here. Fields left at zero are
 * omitted when writing and come back as zero when absent on reading.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"league_shop_item")]
    public class league_shop_item : IExtensible
    {
        public league_shop_item() { }

        /// <summary>
        /// Numbers 1 to 15 fit in a one-byte tag, so shop_id 1 encodes as 08 01. Renumbering any
        /// ProtoMember breaks reading by peers that use the old numbers.
        /// </summary>
        private int _shop_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"shop_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int shop_id
        {
            get { return _shop_id; }
            set { _shop_id = value; }
        }

        private int _item_data_id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"item_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_data_id
        {
            get { return _item_data_id; }
            set { _item_data_id = value; }
        }

        private int _price_type = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"price_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price_type
        {
            get { return _price_type; }
            set { _price_type = value; }
        }

        /// <summary>
        /// price and sell_price are independent fields, and nothing here ties one to the other or
        /// to price_type.
        /// </summary>
        private int _price = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }

        private int _sell_price = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"sell_price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sell_price
        {
            get { return _sell_price; }
            set { _sell_price = value; }
        }

        private int _limit = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"limit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limit
        {
            get { return _limit; }
            set { _limit = value; }
        }

        /// <summary>
        /// order is only field 7 on the wire; this class does no sorting by it.
        /// </summary>
        private int _order = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"order", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
