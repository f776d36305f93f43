/*
 * Declares a protobuf message with no fields of its own, so an instance carries only its type;
 * serialized, it is empty apart from any retained unknown fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_update_skill_proficiency")]
    public class gs2c_update_skill_proficiency : IExtensible
    {
        public gs2c_update_skill_proficiency() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
