/*
 * Pairs an index with a bought_num count in a protobuf-net message, both as varints under tags 1
 * and 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_discount_shop_buy")]
    public class gs2c_discount_shop_buy : IExtensible
    {
        public gs2c_discount_shop_buy() { }

        /// <summary>
        /// An index of 0 equals the default and is not written, so it decodes the same as an absent
        /// index.
        /// </summary>
        private int _index = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// With bought_num 5 and index 2, the message encodes as 08 02 10 05.
        /// </summary>
        private int _bought_num = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"bought_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bought_num
        {
            get { return _bought_num; }
            set { _bought_num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
