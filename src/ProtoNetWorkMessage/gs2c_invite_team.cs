/*
 * Protobuf contract gs2c_invite_team with no declared fields. It serializes empty and holds
 * unknown tags in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_invite_team")]
    public class gs2c_invite_team : IExtensible
    {
        public gs2c_invite_team() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
