/*
 * Combines a repeated score_info list (tag 1) with a single 32-bit yesterday_score (tag 2) in one
 * protobuf-net contract.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_score_open")]
    public class gs2c_score_open : IExtensible
    {
        public gs2c_score_open() { }

        /// <summary>
        /// Readonly and created up front, so it is never null. Decoding appends entries in wire
        /// order.
        /// </summary>
        private readonly List<score_info> _info = new List<score_info>();
        [ProtoMember(1, Name = @"info", DataFormat = DataFormat.Default)]
        public List<score_info> info
        {
            get { return _info; }
        }

        /// <summary>
        /// Optional varint: a score of 0 is not written and reads back as 0. A negative score would
        /// take ten bytes.
        /// </summary>
        private int _yesterday_score = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"yesterday_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int yesterday_score
        {
            get { return _yesterday_score; }
            set { _yesterday_score = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
