/*
 * Empty protobuf-net contract. It declares no members, so serializing it writes nothing beyond any
 * unknown fields its extension object kept from deserialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_same_map_playerlist")]
    public class c2gs_same_map_playerlist : IExtensible
    {
        public c2gs_same_map_playerlist() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
