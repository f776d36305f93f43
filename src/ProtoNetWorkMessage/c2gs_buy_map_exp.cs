/*
 * Declares a protobuf-net message with no fields, so only its type carries meaning and it encodes
 * to nothing beyond unknown extension fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_buy_map_exp")]
    public class c2gs_buy_map_exp : IExtensible
    {
        public c2gs_buy_map_exp() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
