/*
 * Holds three optional ints, warehouse_num, devote_num and devote, at tags 1 to 3, and a repeated
 * item_info list at tag 4. Compared with gs2c_league_warehouse, its item list sits at tag 4
 * instead of 5, and it has no limit_lv or warehouse_total_num.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_league_warehouse_up")]
    public class gs2c_league_warehouse_up : IExtensible
    {
        public gs2c_league_warehouse_up() { }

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

        private int _devote = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"devote", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int devote
        {
            get { return _devote; }
            set { _devote = value; }
        }

        /// <summary>
        /// Because the items sit at tag 4 here but at tag 5 in gs2c_league_warehouse, the bytes of
        /// one contract do not decode as the other's items.
        /// </summary>
        private readonly List<item_info> _items = new List<item_info>();
        [ProtoMember(4, Name = @"items", DataFormat = DataFormat.Default)]
        public List<item_info> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
