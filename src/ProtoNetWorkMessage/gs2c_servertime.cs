/*
 * Carries one 64-bit servertime value in protobuf-net field 1 as a varint. Using long keeps values
 * beyond the 32-bit range intact. A value of 0 equals the declared default and is not serialized.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_servertime")]
    public class gs2c_servertime : IExtensible
    {
        public gs2c_servertime() { }

        private long _servertime = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"servertime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long servertime
        {
            get { return _servertime; }
            set { _servertime = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
