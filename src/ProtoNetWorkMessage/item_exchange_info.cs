/*
 * Protobuf message of two optional integers, id at tag 1 and cnt at tag 2, both varint-encoded
 * with zero as the default that is not sent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"item_exchange_info")]
    public class item_exchange_info : IExtensible
    {
        public item_exchange_info() { }

        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// protobuf-net matches this field by tag number 2, so renaming the property leaves the
        /// encoding unchanged, while changing the tag breaks compatibility with existing senders
        /// and readers.
        /// </summary>
        private int _cnt = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cnt
        {
            get { return _cnt; }
            set { _cnt = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
