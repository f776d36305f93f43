/*
 * Defines a protobuf-net message with no fields, so only its type carries meaning, and it
 * serializes to zero bytes without extension data.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_open_skill")]
    public class c2gs_open_skill : IExtensible
    {
        public c2gs_open_skill() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
