/*
 * Defines the c2gs_get_league_info protobuf-net contract, which declares no fields and so
 * serializes to an empty body apart from any stored unknown-field data.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_get_league_info")]
    public class c2gs_get_league_info : IExtensible
    {
        public c2gs_get_league_info() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
