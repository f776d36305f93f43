/*
 * Defines c2gs_wing_train as a protobuf message with no fields of its own, so an instance
 * serializes to an empty body unless it holds unknown fields kept from an earlier decode.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_wing_train")]
    public class c2gs_wing_train : IExtensible
    {
        public c2gs_wing_train() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
