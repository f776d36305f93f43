/*
 * Defines the c2gs_leave_copy_map protobuf-net contract, which has no fields, so it serializes to
 * an empty body apart from any stored unknown-field data.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_leave_copy_map")]
    public class c2gs_leave_copy_map : IExtensible
    {
        public c2gs_leave_copy_map() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
