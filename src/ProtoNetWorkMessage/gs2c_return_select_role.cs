/*
 * Transports a repeated list of user_player_data entries as protobuf-net field 1. The list has no
 * setter, so deserialization appends into the list created with the instance. An empty message
 * therefore yields an empty list, never null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_return_select_role")]
    public class gs2c_return_select_role : IExtensible
    {
        public gs2c_return_select_role() { }

        private readonly List<user_player_data> _player_list = new List<user_player_data>();
        [ProtoMember(1, Name = @"player_list", DataFormat = DataFormat.Default)]
        public List<user_player_data> player_list
        {
            get { return _player_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
