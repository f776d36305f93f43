/*
 * No members are declared here. Protobuf-net encodes an instance as an empty body, plus any
 * unknown fields its extension object holds.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_tower_sweep")]
    public class c2gs_tower_sweep : IExtensible
    {
        public c2gs_tower_sweep() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
