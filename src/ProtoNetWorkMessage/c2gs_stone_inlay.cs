/*
 * Protobuf-net message with six members: ints op_type and pos, a long equip_id, and ints hole_id,
 * stone_data_id and bind, tagged 1 to 6. Each property wraps a private field. The extension object
 * keeps unknown fields from the wire.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_stone_inlay")]
    public class c2gs_stone_inlay : IExtensible
    {
        public c2gs_stone_inlay() { }

        private int _op_type = default(int);
        /// <summary>
        /// Nothing in this class restricts op_type. A value of 0 is not written because it matches
        /// DefaultValue.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"op_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }

        private int _pos = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private long _equip_id = default(long);
        /// <summary>
        /// equip_id is the only long here, so values beyond int range still fit. It is written
        /// after the key byte 0x18 for tag 3.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"equip_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        private int _hole_id = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"hole_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hole_id
        {
            get { return _hole_id; }
            set { _hole_id = value; }
        }

        private int _stone_data_id = default(int);
        /// <summary>
        /// stone_data_id = 300 needs two varint bytes, so this member encodes as 28 AC 02.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"stone_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int stone_data_id
        {
            get { return _stone_data_id; }
            set { _stone_data_id = value; }
        }

        private int _bind = default(int);
        /// <summary>
        /// bind is an int rather than a bool, so any value is accepted. 0 is omitted, and 1 encodes
        /// as 30 01.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"bind", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bind
        {
            get { return _bind; }
            set { _bind = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
