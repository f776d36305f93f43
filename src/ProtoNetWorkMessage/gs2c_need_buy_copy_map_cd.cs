/*
 * A protobuf-net message that declares no members, so it carries no data of its own. It serializes
 * to zero bytes unless unknown fields were read into it and kept by the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_need_buy_copy_map_cd")]
    public class gs2c_need_buy_copy_map_cd : IExtensible
    {
        public gs2c_need_buy_copy_map_cd() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
