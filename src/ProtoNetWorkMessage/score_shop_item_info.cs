/*
 * Describes one shop entry with index, item_data_id, binded, num, buy_times, limit_buy_times and
 * score as seven optional int fields on a protobuf-net message, numbered 1 to 7. No check here
 * keeps buy_times at or below limit_buy_times; the class only carries the numbers, and each one at
 * zero is left out of the output.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"score_shop_item_info")]
    public class score_shop_item_info : IExtensible
    {
        public score_shop_item_info() { }

        private int _index = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private int _item_data_id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"item_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_data_id
        {
            get { return _item_data_id; }
            set { _item_data_id = value; }
        }

        /// <summary>
        /// binded is an int rather than a bool. Any nonzero value is written, and zero is omitted.
        /// </summary>
        private int _binded = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"binded", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int binded
        {
            get { return _binded; }
            set { _binded = value; }
        }

        private int _num = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// buy_times 2 with limit_buy_times 5 encode as 28 02 30 05, using tags 0x28 and 0x30 for
        /// fields 5 and 6. No comparison between the two happens here.
        /// </summary>
        private int _buy_times = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"buy_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buy_times
        {
            get { return _buy_times; }
            set { _buy_times = value; }
        }

        private int _limit_buy_times = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"limit_buy_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limit_buy_times
        {
            get { return _limit_buy_times; }
            set { _limit_buy_times = value; }
        }

        /// <summary>
        /// score is field 7, the highest number used here, so a new field needs a number outside 1
        /// to 7 to keep readers of this layout working.
        /// </summary>
        private int _score = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// Unknown fields read from the wire stay here until the message is written again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
