/*
 * Protocol Buffers contract combining a list of lucky_turntable_item records, an int player_score,
 * an optional nested hunt_pay_item and a list of hunt_cfg records as fields 1 to 4.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_treasure_hunt_init")]
    public class gs2c_treasure_hunt_init : IExtensible
    {
        public gs2c_treasure_hunt_init() { }

        private readonly List<lucky_turntable_item> _items = new List<lucky_turntable_item>();
        [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
        public List<lucky_turntable_item> items
        {
            get { return _items; }
        }

        /// <summary>
        /// Plain varint; a player_score of 0 is not written.
        /// </summary>
        private int _player_score = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"player_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int player_score
        {
            get { return _player_score; }
            set { _player_score = value; }
        }

        /// <summary>
        /// Null skips field 3 entirely, and a reader that finds no field 3 leaves this null, so
        /// callers must check it before use.
        /// </summary>
        private hunt_pay_item _pay_item = null;
        [ProtoMember(3, IsRequired = false, Name = @"pay_item", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public hunt_pay_item pay_item
        {
            get { return _pay_item; }
            set { _pay_item = value; }
        }

        /// <summary>
        /// Each hunt_cfg entry is its own length-prefixed record under tag byte 0x22; the list is
        /// never null.
        /// </summary>
        private readonly List<hunt_cfg> _hunt_type = new List<hunt_cfg>();
        [ProtoMember(4, Name = @"hunt_type", DataFormat = DataFormat.Default)]
        public List<hunt_cfg> hunt_type
        {
            get { return _hunt_type; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
