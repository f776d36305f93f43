/*
 * Holds a repeated skill_effect list as protobuf-net field 1. Because the backing field is
 * readonly and starts empty, decoding fills that existing list. The property never returns null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_role_effect")]
    public class gs2c_role_effect : IExtensible
    {
        public gs2c_role_effect() { }

        private readonly List<skill_effect> _effectList = new List<skill_effect>();
        [ProtoMember(1, Name = @"effectList", DataFormat = DataFormat.Default)]
        public List<skill_effect> effectList
        {
            get { return _effectList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
