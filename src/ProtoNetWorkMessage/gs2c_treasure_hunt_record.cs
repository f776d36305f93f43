/*
 * Protocol Buffers contract with the same three fields and numbers as
 * gs2c_treasure_exchange_record: type, a lucky_turntable_item list and player_name. The two encode
 * to identical bytes for the same values.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_treasure_hunt_record")]
    public class gs2c_treasure_hunt_record : IExtensible
    {
        public gs2c_treasure_hunt_record() { }

        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Never null; with no entries nothing is written for field 2 and the list reads back
        /// empty.
        /// </summary>
        private readonly List<lucky_turntable_item> _turntable_records = new List<lucky_turntable_item>();
        [ProtoMember(2, Name = @"turntable_records", DataFormat = DataFormat.Default)]
        public List<lucky_turntable_item> turntable_records
        {
            get { return _turntable_records; }
        }

        /// <summary>
        /// Length-prefixed UTF-8 under tag byte 0x1A; the field is skipped when it still equals its
        /// DefaultValue.
        /// </summary>
        private string _player_name = "";
        [ProtoMember(3, IsRequired = false, Name = @"player_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string player_name
        {
            get { return _player_name; }
            set { _player_name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
