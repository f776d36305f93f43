/*
 * Defines the c2gs_get_pay_rebate protobuf-net contract, which declares no fields, so only
 * retained unknown-field data can make its body non-empty.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_get_pay_rebate")]
    public class c2gs_get_pay_rebate : IExtensible
    {
        public c2gs_get_pay_rebate() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
