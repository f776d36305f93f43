/*
 * An empty protobuf-net message with no declared fields. Only unknown tags captured in
 * extensionObject would appear in its encoding; otherwise it is zero bytes long.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_open_skill")]
    public class gs2c_open_skill : IExtensible
    {
        public gs2c_open_skill() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
