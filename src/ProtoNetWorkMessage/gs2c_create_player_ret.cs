/*
 * Defines the protobuf-net contract for the create player reply: a required int ret_code in field
 * 1 and an optional user_player_data in field 2.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_create_player_ret")]
    public class gs2c_create_player_ret : IExtensible
    {
        public gs2c_create_player_ret() { }

        private int _ret_code;
        [ProtoMember(1, IsRequired = true, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private user_player_data _player;
        /// <summary>
        /// With DefaultValue null and IsRequired false, player stays null when field 2 is absent,
        /// so code reading the reply has to check it before use.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public user_player_data player
        {
            get { return _player; }
            set { _player = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
