/*
 * Protobuf-net message with seven ints, map_data_id, x, y, z, use_type, use_id and line_id, tagged
 * 1 to 7. Each property wraps a private field. The extension object keeps any unknown fields read
 * from the wire.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_transfer_shoes")]
    public class c2gs_transfer_shoes : IExtensible
    {
        public c2gs_transfer_shoes() { }

        private int _map_data_id = default(int);
        /// <summary>
        /// All seven members default to 0 and are not written at that value, so a receiver cannot
        /// tell an explicit 0 from an unset member.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"map_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int map_data_id
        {
            get { return _map_data_id; }
            set { _map_data_id = value; }
        }

        private int _x = default(int);
        /// <summary>
        /// x, y and z are plain ints with no bounds check here. A negative value takes ten varint
        /// bytes because it is sign-extended to 64 bits.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private int _z = default(int);
        /// <summary>
        /// For example, z = 150 encodes as 20 96 01: the key byte 0x20 for tag 4, then a two-byte
        /// varint.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"z", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int z
        {
            get { return _z; }
            set { _z = value; }
        }

        private int _use_type = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"use_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int use_type
        {
            get { return _use_type; }
            set { _use_type = value; }
        }

        private int _use_id = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"use_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int use_id
        {
            get { return _use_id; }
            set { _use_id = value; }
        }

        private int _line_id = default(int);
        /// <summary>
        /// line_id uses tag 7, whose key byte is 0x38, so line_id = 2 serializes as 38 02.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"line_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int line_id
        {
            get { return _line_id; }
            set { _line_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
