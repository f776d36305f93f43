/*
 * Protocol Buffers contract carrying a player id, an int type, a long value and an optional nested
 * player_buff_info, as fields 1 to 4.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_team_member_property_sync")]
    public class gs2c_team_member_property_sync : IExtensible
    {
        public gs2c_team_member_property_sync() { }

        private long _player_id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        /// <summary>
        /// Written as tag byte 0x10 then the varint, so type = 5 encodes as 10 05; zero is skipped
        /// as the default.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Held as long, unlike the int type, so values beyond the int range fit; it takes ten
        /// bytes on the wire when negative.
        /// </summary>
        private long _value = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Null means the nested message is not written; when set, it is serialized as a
        /// length-prefixed submessage under field 4.
        /// </summary>
        private player_buff_info _buff_info = null;
        [ProtoMember(4, IsRequired = false, Name = @"buff_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public player_buff_info buff_info
        {
            get { return _buff_info; }
            set { _buff_info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
