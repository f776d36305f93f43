/*
 * Holds shop_id, left_num and left_devote as optional int tags 1 to 3 of a protobuf-net contract.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_leagueshop_buy")]
    public class gs2c_leagueshop_buy : IExtensible
    {
        public gs2c_leagueshop_buy() { }

        private int _shop_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"shop_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int shop_id
        {
            get { return _shop_id; }
            set { _shop_id = value; }
        }

        /// <summary>
        /// A left_num of 0 is left out on write and restored as 0 on read, so the receiver sees
        /// zero and missing the same way. A negative count would go out as a ten-byte varint.
        /// </summary>
        private int _left_num = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"left_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int left_num
        {
            get { return _left_num; }
            set { _left_num = value; }
        }

        private int _left_devote = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"left_devote", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int left_devote
        {
            get { return _left_devote; }
            set { _left_devote = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
