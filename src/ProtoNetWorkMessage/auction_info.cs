/*
 * Protobuf message for one auction entry: its id, owner_name, price, total_price, the item and
 * expire as fields 1 to 6. Absent numeric fields read as 0, and an absent owner_name reads as an
 * empty string.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"auction_info")]
    public class auction_info : IExtensible
    {
        public auction_info() { }

        /// <summary>
        /// The entry id is 64-bit, unlike price and total_price, which are 32-bit ints.
        /// </summary>
        private long _id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _owner_name = "";
        [ProtoMember(2, IsRequired = false, Name = @"owner_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string owner_name
        {
            get { return _owner_name; }
            set { _owner_name = value; }
        }

        private int _price = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }

        private int _total_price = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"total_price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int total_price
        {
            get { return _total_price; }
            set { _total_price = value; }
        }

        /// <summary>
        /// Nested item_info message; it stays null when field 5 is absent, so readers must check it
        /// before use, and protobuf-net does not write it while it is null.
        /// </summary>
        private item_info _item = null;
        [ProtoMember(5, IsRequired = false, Name = @"item", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public item_info item
        {
            get { return _item; }
            set { _item = value; }
        }

        private int _expire = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"expire", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int expire
        {
            get { return _expire; }
            set { _expire = value; }
        }

        /// <summary>
        /// Unknown fields read from the wire are kept here and written again on the next
        /// serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
