/*
 * Carries a repeated simple_player_info list in protobuf-net field 1. The list is created with the
 * object and exposed without a setter, so callers add to it directly. Merging a second payload
 * into the same instance appends entries rather than replacing them.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_same_map_playerlist")]
    public class gs2c_same_map_playerlist : IExtensible
    {
        public gs2c_same_map_playerlist() { }

        private readonly List<simple_player_info> _samemap_player_list = new List<simple_player_info>();
        [ProtoMember(1, Name = @"samemap_player_list", DataFormat = DataFormat.Default)]
        public List<simple_player_info> samemap_player_list
        {
            get { return _samemap_player_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
