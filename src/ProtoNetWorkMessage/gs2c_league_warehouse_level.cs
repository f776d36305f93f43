/*
 * Declares a protobuf-net message with no fields, so it serializes to zero bytes and only its type
 * carries meaning. Any unknown fields received still land in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_league_warehouse_level")]
    public class gs2c_league_warehouse_level : IExtensible
    {
        public gs2c_league_warehouse_level() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
