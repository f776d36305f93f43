/*
 * Has no fields and carries meaning through its message type alone. Unrecognized incoming fields
 * are stored through GetExtensionObject rather than discarded.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_reset_online_award")]
    public class gs2c_reset_online_award : IExtensible
    {
        public gs2c_reset_online_award() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
