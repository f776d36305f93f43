/*
 * Holds warehouse_num and devote as optional ints at tags 1 and 2, and a 64-bit id at tag 3, in a
 * protobuf-net contract.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_league_warehouse_buy")]
    public class gs2c_league_warehouse_buy : IExtensible
    {
        public gs2c_league_warehouse_buy() { }

        private int _warehouse_num = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"warehouse_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int warehouse_num
        {
            get { return _warehouse_num; }
            set { _warehouse_num = value; }
        }

        private int _devote = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"devote", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int devote
        {
            get { return _devote; }
            set { _devote = value; }
        }

        /// <summary>
        /// The id is a long, unlike the int counts, so both ends must read it as 64-bit. The
        /// TwosComplement varint keeps small positive ids short but spends ten bytes on any
        /// negative value.
        /// </summary>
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
