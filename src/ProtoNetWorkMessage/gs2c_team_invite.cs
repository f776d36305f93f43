/*
 * Protocol Buffers contract with no declared fields; it serializes to an empty payload unless
 * unknown fields were kept in its extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_team_invite")]
    public class gs2c_team_invite : IExtensible
    {
        public gs2c_team_invite() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
