/*
 * Pairs a good id (tag 1) with a remaining count (tag 2), both optional 32-bit protobuf-net
 * varints. Either field left at 0 is skipped during serialization and decodes as 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_remaind_buy")]
    public class gs2c_remaind_buy : IExtensible
    {
        public gs2c_remaind_buy() { }

        private int _good_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"good_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int good_id
        {
            get { return _good_id; }
            set { _good_id = value; }
        }

        /// <summary>
        /// A count of 0 cannot be told apart from a missing field. Changing tag 2 would break
        /// decoding by peers that use the existing layout.
        /// </summary>
        private int _remain_count = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"remain_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int remain_count
        {
            get { return _remain_count; }
            set { _remain_count = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
