/*
 * Encodes to nothing beyond any retained extension data, so the message type itself is the signal.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_stone_hole")]
    public class gs2c_stone_hole : IExtensible
    {
        public gs2c_stone_hole() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
