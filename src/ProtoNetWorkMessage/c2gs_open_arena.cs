/*
 * Defines an empty protobuf-net message: the message type alone carries the request, and without
 * extension data it serializes to zero bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_open_arena")]
    public class c2gs_open_arena : IExtensible
    {
        public c2gs_open_arena() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
