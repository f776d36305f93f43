/*
 * Protobuf message with no fields; apart from any extension data, it encodes to an empty body.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_add_skill_proficiency")]
    public class c2gs_add_skill_proficiency : IExtensible
    {
        public c2gs_add_skill_proficiency() { }

        /// <summary>
        /// Its only state: fields read from the wire that this contract does not name.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
