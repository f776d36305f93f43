/*
 * Protobuf contract gs2c_get_offline_exp with no declared fields. It encodes as an empty message
 * and keeps any unknown tags.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_get_offline_exp")]
    public class gs2c_get_offline_exp : IExtensible
    {
        public gs2c_get_offline_exp() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
