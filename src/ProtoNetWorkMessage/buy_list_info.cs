/*
 * Protobuf message for one purchasable entry: id, dayNumber, a list of activity_item entries,
 * price, buyTimes, roleLevel, vipLevel and buyTime as fields 1 to 8. Every field except the list
 * is an optional scalar that reads as 0 when absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"buy_list_info")]
    public class buy_list_info : IExtensible
    {
        public buy_list_info() { }

        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _dayNumber = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"dayNumber", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dayNumber
        {
            get { return _dayNumber; }
            set { _dayNumber = value; }
        }

        /// <summary>
        /// Despite the name, field 3 is a repeated list of activity_item messages, not a single id;
        /// the list is read-only and created empty, and protobuf-net adds each entry to it, so it
        /// is never null.
        /// </summary>
        private readonly List<activity_item> _itemId = new List<activity_item>();
        [ProtoMember(3, Name = @"itemId", DataFormat = DataFormat.Default)]
        public List<activity_item> itemId
        {
            get { return _itemId; }
        }

        private int _price = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// buyTimes, an int in field 5, is a different field from buyTime, a long in field 8;
        /// confusing them reads the wrong tag.
        /// </summary>
        private int _buyTimes = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"buyTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buyTimes
        {
            get { return _buyTimes; }
            set { _buyTimes = value; }
        }

        private int _roleLevel = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"roleLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int roleLevel
        {
            get { return _roleLevel; }
            set { _roleLevel = value; }
        }

        private int _vipLevel = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        /// <summary>
        /// The only 64-bit field in this message, so code that copies it into an int can lose its
        /// value.
        /// </summary>
        private long _buyTime = default(long);
        [ProtoMember(8, IsRequired = false, Name = @"buyTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long buyTime
        {
            get { return _buyTime; }
            set { _buyTime = value; }
        }

        /// <summary>
        /// Keeps fields this contract does not name, so a re-send still carries them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
