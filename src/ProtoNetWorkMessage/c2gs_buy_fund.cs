/*
 * Declares a protobuf-net message with no fields; it encodes to no bytes beyond unknown extension
 * fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_buy_fund")]
    public class c2gs_buy_fund : IExtensible
    {
        public c2gs_buy_fund() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
