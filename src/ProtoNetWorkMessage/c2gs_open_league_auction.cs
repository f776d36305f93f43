/*
 * Models an empty protobuf-net message that conveys its request by type alone; with no extension
 * data stored its serialized body is empty.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_open_league_auction")]
    public class c2gs_open_league_auction : IExtensible
    {
        public c2gs_open_league_auction() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
