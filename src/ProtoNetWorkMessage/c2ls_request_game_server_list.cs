/*
 * Defines c2ls_request_game_server_list as a protobuf message with no declared fields; it
 * serializes to an empty body apart from any kept unknown fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2ls_request_game_server_list")]
    public class c2ls_request_game_server_list : IExtensible
    {
        public c2ls_request_game_server_list() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
