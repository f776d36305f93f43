/*
 * An empty protobuf-net message: it declares no fields, so reading any input into it keeps only
 * unknown tags in extensionObject, and writing it emits just those tags.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_new_handler_guide")]
    public class gs2c_new_handler_guide : IExtensible
    {
        public gs2c_new_handler_guide() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
