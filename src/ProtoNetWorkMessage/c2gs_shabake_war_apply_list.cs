/*
 * Declares no fields, so its protobuf-net encoding is zero bytes, apart from any unknown fields
 * kept in the extension object after a read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_shabake_war_apply_list")]
    public class c2gs_shabake_war_apply_list : IExtensible
    {
        public c2gs_shabake_war_apply_list() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
