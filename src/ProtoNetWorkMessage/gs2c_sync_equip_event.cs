/*
 * Packs five optional protobuf-net varint fields tagged 1 to 5 in declaration order: is_equip,
 * part, index and equip_data_id as 32-bit ints, and player_id as a 64-bit long. Any field equal to
 * 0 is omitted when serialized and comes back as 0 when decoded.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_sync_equip_event")]
    public class gs2c_sync_equip_event : IExtensible
    {
        public gs2c_sync_equip_event() { }

        /// <summary>
        /// Carried as an int rather than a bool, so the contract does not limit it to 0 and 1. A 0
        /// value is indistinguishable from a missing field.
        /// </summary>
        private int _is_equip = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"is_equip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int is_equip
        {
            get { return _is_equip; }
            set { _is_equip = value; }
        }

        private int _part = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"part", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int part
        {
            get { return _part; }
            set { _part = value; }
        }

        private int _index = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// The only 64-bit field in this contract, so ids above the Int32 range survive. An id of 0
        /// is not transmitted.
        /// </summary>
        private long _player_id = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        private int _equip_data_id = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"equip_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int equip_data_id
        {
            get { return _equip_data_id; }
            set { _equip_data_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
