/*
 * Declares no fields, so a fresh instance serializes to zero bytes, and any field found when
 * reading ends up in the extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_receive_awards_box")]
    public class gs2c_receive_awards_box : IExtensible
    {
        public gs2c_receive_awards_box() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
