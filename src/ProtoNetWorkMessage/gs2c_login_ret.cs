/*
 * Defines two protobuf-net contracts. user_player_data is the per-character record, and
 * gs2c_login_ret is the login reply carrying a ret_code and a list of those records. The create
 * and delete player replies reuse user_player_data, so changing a field here changes the wire
 * format of all three.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    /// <summary>
    /// Fields 1 to 5 are required, and only create_time in field 6 is optional.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"user_player_data")]
    public class user_player_data : IExtensible
    {
        public user_player_data() { }
        private long _player_id;
        /// <summary>
        /// A 64-bit id, the same type as the player_id sent in the enter game and delete player
        /// requests.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private string _name;
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _level;
        [ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _career;
        [ProtoMember(4, IsRequired = true, Name = @"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }
        private int _sex;
        [ProtoMember(5, IsRequired = true, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private int _create_time;
        /// <summary>
        /// With DefaultValue 0 and IsRequired false, a create_time of 0 is not written, and a
        /// missing field 6 reads back as 0. As a result, 0 and absent cannot be told apart.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int create_time
        {
            get { return _create_time; }
            set { _create_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// ret_code in field 1 is required, while player_list in field 2 is repeated and may hold zero
    /// or more records.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"gs2c_login_ret")]
    public class gs2c_login_ret : IExtensible
    {
        public gs2c_login_ret() {}
        
        private int _ret_code;
        [ProtoMember(1, IsRequired = true, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so the list exists from construction and is never null.
        /// protobuf-net fills it in place, and a reply without field 2 gives zero items.
        /// </summary>
        private readonly List<user_player_data> _player_list = new List<user_player_data>();
        [ProtoMember(2, Name = @"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<user_player_data> player_list
        {
            get { return _player_list; }
        }

        /// <summary>
        /// Keeps any fields that are not part of this contract, created on demand through the
        /// explicit GetExtensionObject below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
