/*
 * Defines the c2gs_league_warehouse_log protobuf-net contract, which declares no fields, so its
 * body is empty unless unknown-field data was retained.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_league_warehouse_log")]
    public class c2gs_league_warehouse_log : IExtensible
    {
        public c2gs_league_warehouse_log() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
