/*
 * Declares a protobuf-net message with no fields, which encodes to zero bytes so only its type
 * carries meaning. Any unknown fields received are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_level_up_league")]
    public class gs2c_level_up_league : IExtensible
    {
        public gs2c_level_up_league() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
