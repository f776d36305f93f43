/*
 * Protobuf message for one auction entry: a 64-bit id at tag 1, integer fields for item, quantity,
 * two prices and a time value, and one string at tag 4. Zero integers and an empty string are left
 * off the wire, and fields missing on read keep those defaults.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"league_auction_item")]
    public class league_auction_item : IExtensible
    {
        public league_auction_item() { }

        private long _id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _item_data_id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"item_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_data_id
        {
            get { return _item_data_id; }
            set { _item_data_id = value; }
        }

        private int _num = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// A length-prefixed UTF-8 string whose default of "" matches the initializer, so an empty
        /// name is not written and reads back as empty.
        /// </summary>
        private string _boss_name = "";
        [ProtoMember(4, IsRequired = false, Name = @"boss_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string boss_name
        {
            get { return _boss_name; }
            set { _boss_name = value; }
        }

        /// <summary>
        /// my_price and price are separate tags 5 and 6, each sent only when nonzero, so a receiver
        /// sees no tag 5 at all when my_price is zero.
        /// </summary>
        private int _my_price = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"my_price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int my_price
        {
            get { return _my_price; }
            set { _my_price = value; }
        }

        private int _price = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// A plain int varint: a negative value costs ten bytes, while a value up to 16383 fits in
        /// two.
        /// </summary>
        private int _last_time = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"last_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int last_time
        {
            get { return _last_time; }
            set { _last_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
