/*
 * Protobuf-net message holding an int type, an int map_data_id and a long player_id under member
 * numbers 1 to 3. It has an extension slot for unknown fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_team_info_list")]
    public class c2gs_team_info_list : IExtensible
    {
        public c2gs_team_info_list() { }

        private int _type = default(int);
        /// <summary>
        /// Each of the three members is omitted when 0, so a message with only type = 1 set
        /// serializes to 08 01.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _map_data_id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"map_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int map_data_id
        {
            get { return _map_data_id; }
            set { _map_data_id = value; }
        }

        private long _player_id = default(long);
        /// <summary>
        /// player_id is a long, so ids beyond int range are kept whole. Tag 3 gives the key byte
        /// 0x18.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
