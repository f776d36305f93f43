/*
 * Holds one 64-bit key in protobuf-net field 1, written as a varint. A key of 0 equals the
 * declared default and is not written, so a receiver cannot tell a zero key from an absent one.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_reconnect_key")]
    public class gs2c_reconnect_key : IExtensible
    {
        public gs2c_reconnect_key() { }

        private long _key = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long key
        {
            get { return _key; }
            set { _key = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
