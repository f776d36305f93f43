/*
 * Protobuf-net contract without members. Its serialized body is empty unless extension data was
 * kept from an earlier deserialization of the same instance.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_shabake_war_host")]
    public class c2gs_shabake_war_host : IExtensible
    {
        public c2gs_shabake_war_host() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
