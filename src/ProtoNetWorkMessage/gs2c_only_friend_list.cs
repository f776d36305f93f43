/*
 * A protobuf-net message whose only data is a repeated simple_player_info list on tag 1. An empty
 * list encodes to no bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_only_friend_list")]
    public class gs2c_only_friend_list : IExtensible
    {
        public gs2c_only_friend_list() { }

        /// <summary>
        /// The list is readonly and created eagerly. protobuf-net adds decoded entries to this list
        /// through the getter, so merging into an instance that already holds entries appends to
        /// them.
        /// </summary>
        private readonly List<simple_player_info> _friend_list = new List<simple_player_info>();
        [ProtoMember(1, Name = @"friend_list", DataFormat = DataFormat.Default)]
        public List<simple_player_info> friend_list
        {
            get { return _friend_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
