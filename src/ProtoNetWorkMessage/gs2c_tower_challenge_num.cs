/*
 * Protocol Buffers contract with two int fields, type (1) and left_num (2), each optional and
 * encoded as a varint.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_tower_challenge_num")]
    public class gs2c_tower_challenge_num : IExtensible
    {
        public gs2c_tower_challenge_num() { }

        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// A left_num of 0 equals the DefaultValue and is omitted, so the encoded message for type
        /// = 2, left_num = 0 is just 08 02.
        /// </summary>
        private int _left_num = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"left_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int left_num
        {
            get { return _left_num; }
            set { _left_num = value; }
        }

        /// <summary>
        /// Lazily holds unknown fields so that fields added by the other side are not lost on
        /// re-serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
