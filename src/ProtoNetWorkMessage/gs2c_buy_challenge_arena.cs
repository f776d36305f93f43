/*
 * Declares a protobuf message with no fields of its own. Only unknown fields captured in the
 * extension object are written back out.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_buy_challenge_arena")]
    public class gs2c_buy_challenge_arena : IExtensible
    {
        public gs2c_buy_challenge_arena() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
