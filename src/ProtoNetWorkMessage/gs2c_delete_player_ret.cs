/*
 * Defines the protobuf-net contract for the delete player reply: a required ret_code in field 1
 * and a repeated list of user_player_data in field 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_delete_player_ret")]
    public class gs2c_delete_player_ret : IExtensible
    {
        public gs2c_delete_player_ret() {}
        private int _ret_code;
        [ProtoMember(1, IsRequired = true, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// The list is created once and has no setter, and protobuf-net adds decoded items to it.
        /// An absent field 2 therefore yields an empty list rather than null.
        /// </summary>
        private readonly List<user_player_data> _player_list = new List<user_player_data>();
        [ProtoMember(2, Name = @"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<user_player_data> player_list
        {
            get { return _player_list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
