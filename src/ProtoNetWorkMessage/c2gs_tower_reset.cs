/*
 * Empty protobuf-net message. It declares no fields, so serializing it yields no bytes apart from
 * extension data kept during deserialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_tower_reset")]
    public class c2gs_tower_reset : IExtensible
    {
        public c2gs_tower_reset() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
