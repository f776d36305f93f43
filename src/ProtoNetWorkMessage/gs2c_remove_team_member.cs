/*
 * Has no declared fields, so an instance serializes to zero bytes unless extension data captured
 * from an earlier decode is written back out.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_remove_team_member")]
    public class gs2c_remove_team_member : IExtensible
    {
        public gs2c_remove_team_member() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
