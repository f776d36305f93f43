/*
 * Declares a protobuf-net message with no fields, so it encodes to nothing beyond unknown
 * extension fields and only its type carries meaning.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_buy_challenge_arena")]
    public class c2gs_buy_challenge_arena : IExtensible
    {
        public c2gs_buy_challenge_arena() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
