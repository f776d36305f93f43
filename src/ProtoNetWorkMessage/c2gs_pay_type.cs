/*
 * Defines a field-less protobuf-net message whose type carries the request; unknown incoming
 * fields round-trip through the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_pay_type")]
    public class c2gs_pay_type : IExtensible
    {
        public c2gs_pay_type() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
