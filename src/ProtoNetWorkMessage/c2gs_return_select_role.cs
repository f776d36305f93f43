/*
 * Field-less protobuf-net message. With no members, its serialized body is empty unless the
 * extension object holds unknown fields from an earlier read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_return_select_role")]
    public class c2gs_return_select_role : IExtensible
    {
        public c2gs_return_select_role() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
