/*
 * Reports warehouse figures as four optional ints at tags 1 to 4 (warehouse_num, devote_num,
 * limit_lv and warehouse_total_num), plus a repeated item_info list at tag 5. Scalars equal to 0
 * are not written and read back as 0. The list is read-only and protobuf-net fills it in place.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_league_warehouse")]
    public class gs2c_league_warehouse : IExtensible
    {
        public gs2c_league_warehouse() { }

        /// <summary>
        /// The DefaultValue of 0 controls omission: a count of 0 produces no bytes on the wire, and
        /// the reader's field already starts at 0, so the value still arrives as 0.
        /// </summary>
        private int _warehouse_num = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"warehouse_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int warehouse_num
        {
            get { return _warehouse_num; }
            set { _warehouse_num = value; }
        }

        private int _devote_num = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"devote_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int devote_num
        {
            get { return _devote_num; }
            set { _devote_num = value; }
        }

        private int _limit_lv = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"limit_lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limit_lv
        {
            get { return _limit_lv; }
            set { _limit_lv = value; }
        }

        private int _warehouse_total_num = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"warehouse_total_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int warehouse_total_num
        {
            get { return _warehouse_total_num; }
            set { _warehouse_total_num = value; }
        }

        /// <summary>
        /// Each item_info is written as a length-delimited nested message with its own tag-5 key.
        /// </summary>
        private readonly List<item_info> _items = new List<item_info>();
        [ProtoMember(5, Name = @"items", DataFormat = DataFormat.Default)]
        public List<item_info> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
