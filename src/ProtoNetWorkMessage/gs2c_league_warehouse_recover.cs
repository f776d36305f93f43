/*
 * Holds warehouse_num and fund as optional ints at tags 1 and 2, and a long id at tag 3. It has
 * the same layout as gs2c_league_warehouse_buy, with fund in place of devote.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_league_warehouse_recover")]
    public class gs2c_league_warehouse_recover : IExtensible
    {
        public gs2c_league_warehouse_recover() { }

        private int _warehouse_num = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"warehouse_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int warehouse_num
        {
            get { return _warehouse_num; }
            set { _warehouse_num = value; }
        }

        /// <summary>
        /// Here fund is a single int, unlike the repeated int list of the same name in
        /// gs2c_league_lv_cjg. A value of 0 is skipped on write.
        /// </summary>
        private int _fund = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"fund", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fund
        {
            get { return _fund; }
            set { _fund = value; }
        }

        private long _id = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
