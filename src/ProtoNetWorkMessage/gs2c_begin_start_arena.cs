/*
 * Carries four optional int values, map_data_id and the x, y and z coordinates, as protobuf fields
 * 1 to 4. A field left at 0 is not written and reads back as 0. Unrecognized fields are kept in
 * the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_begin_start_arena")]
    public class gs2c_begin_start_arena : IExtensible
    {
        public gs2c_begin_start_arena() { }

        private int _map_data_id = default(int);
        /// <summary>
        /// With map_data_id 1001, x 10, y 0 and z 20, the message is 08 E9 07 10 0A 20 14, and y is
        /// absent because it is 0.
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
        /// TwosComplement writes a negative coordinate such as -5 as a ten-byte varint, so negative
        /// positions cost far more space than small positive ones.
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
        [ProtoMember(4, IsRequired = false, Name = @"z", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int z
        {
            get { return _z; }
            set { _z = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
