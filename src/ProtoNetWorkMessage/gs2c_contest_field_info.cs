/*
 * Holds three integers, kill_score, kill_num and kill_rank, under tags 1 to 3 of a protobuf-net
 * message; each is a varint that is left off the wire when zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_contest_field_info")]
    public class gs2c_contest_field_info : IExtensible
    {
        public gs2c_contest_field_info() { }

        /// <summary>
        /// A value of 250 encodes as 08 FA 01; the varint needs two bytes because 250 exceeds 127.
        /// </summary>
        private int _kill_score = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"kill_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int kill_score
        {
            get { return _kill_score; }
            set { _kill_score = value; }
        }

        private int _kill_num = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"kill_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int kill_num
        {
            get { return _kill_num; }
            set { _kill_num = value; }
        }

        /// <summary>
        /// A rank of 0 is the default and is not sent, so it cannot be told apart from a rank that
        /// was never set.
        /// </summary>
        private int _kill_rank = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"kill_rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int kill_rank
        {
            get { return _kill_rank; }
            set { _kill_rank = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
