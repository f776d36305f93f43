/*
 * Sends three optional 32-bit varint fields: index (tag 1), buy_times (tag 2) and score (tag 3).
 * Each value equal to 0 is omitted when written, and a missing field decodes to 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_score_shop_buy")]
    public class gs2c_score_shop_buy : IExtensible
    {
        public gs2c_score_shop_buy() { }

        /// <summary>
        /// An index of 0 is never transmitted, so the receiver sees the default rather than an
        /// explicit 0. Both read back the same.
        /// </summary>
        private int _index = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private int _buy_times = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"buy_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buy_times
        {
            get { return _buy_times; }
            set { _buy_times = value; }
        }

        /// <summary>
        /// Negative values are allowed by the type but encode as ten-byte varints under
        /// TwosComplement.
        /// </summary>
        private int _score = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
