/*
 * Protobuf-net contract for a message of eleven optional int fields under tags 1 to 11, all plain
 * varints. Only non-zero values are written, and a decoder fills absent ones with 0, so a receiver
 * cannot tell a field left out from one sent as 0. Fields are told apart only by tag number, so
 * the order of properties in the class does not matter on the wire.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"treasure_exchange_info")]
    public class treasure_exchange_info : IExtensible
    {
        public treasure_exchange_info() { }

        private int _exchange_id = default(int);
        /// <summary>
        /// exchange_id = 150 encodes as 08 96 01, because values from 128 up need a second varint
        /// byte.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"exchange_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exchange_id
        {
            get { return _exchange_id; }
            set { _exchange_id = value; }
        }

        private int _exchange_item_id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"exchange_item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exchange_item_id
        {
            get { return _exchange_item_id; }
            set { _exchange_item_id = value; }
        }

        private int _exchange_item_num = default(int);
        /// <summary>
        /// exchange_item_num and pay_item_num are plain ints. A value of -5 still encodes, but as a
        /// ten-byte varint, because TwosComplement sign-extends it.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"exchange_item_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exchange_item_num
        {
            get { return _exchange_item_num; }
            set { _exchange_item_num = value; }
        }

        private int _exchange_item_bind = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"exchange_item_bind", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exchange_item_bind
        {
            get { return _exchange_item_bind; }
            set { _exchange_item_bind = value; }
        }

        private int _pay_item_id = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"pay_item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pay_item_id
        {
            get { return _pay_item_id; }
            set { _pay_item_id = value; }
        }

        private int _pay_item_num = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"pay_item_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pay_item_num
        {
            get { return _pay_item_num; }
            set { _pay_item_num = value; }
        }

        private int _pay_item_bind = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"pay_item_bind", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pay_item_bind
        {
            get { return _pay_item_bind; }
            set { _pay_item_bind = value; }
        }

        private int _cost_score = default(int);
        /// <summary>
        /// cost_score (tag 8) and cost_integral (tag 11) are separate fields. A sender filling only
        /// one leaves the other at 0 on the receiving side.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"cost_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cost_score
        {
            get { return _cost_score; }
            set { _cost_score = value; }
        }

        private int _pay_id = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"pay_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pay_id
        {
            get { return _pay_id; }
            set { _pay_id = value; }
        }

        private int _pay_num = default(int);
        /// <summary>
        /// Tag 10 takes key byte 0x50, which is (10 &lt;&lt; 3) | 0, so pay_num = 3 encodes as 50
        /// 03.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"pay_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pay_num
        {
            get { return _pay_num; }
            set { _pay_num = value; }
        }

        private int _cost_integral = default(int);
        /// <summary>
        /// Tags 1 through 15 need one key byte, and tag 11 is within that range, so cost_integral =
        /// 1 costs two bytes in total.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"cost_integral", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cost_integral
        {
            get { return _cost_integral; }
            set { _cost_integral = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Kept for fields whose tags this contract lacks, which come back out when the object is
        /// serialised again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
