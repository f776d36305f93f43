/*
 * Protocol Buffers contract that declares no fields, so its encoded body is empty apart from any
 * unknown fields preserved through IExtensible.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_team_kick_out_member")]
    public class gs2c_team_kick_out_member : IExtensible
    {
        public gs2c_team_kick_out_member() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
