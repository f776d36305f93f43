/*
 * Carries seven optional int values in protobuf fields 1 to 7: left_time, type, map_data_id,
 * line_id, the x and y coordinates, and monster_id. Each uses varint encoding and is omitted when
 * 0, so any subset can be sent and the rest read back as 0. Unknown fields are kept in the
 * extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_call_boss_info")]
    public class gs2c_call_boss_info : IExtensible
    {
        public gs2c_call_boss_info() { }

        private int _left_time = default(int);
        /// <summary>
        /// The keys for tags 1 to 7 are 08, 10, 18, 20, 28, 30 and 38, each being the tag shifted
        /// left three bits with wire type 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"left_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }

        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _map_data_id = default(int);
        /// <summary>
        /// With map_data_id 100 and line_id 2 set and everything else 0, the body is 18 64 20 02,
        /// and the other five fields are absent.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"map_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int map_data_id
        {
            get { return _map_data_id; }
            set { _map_data_id = value; }
        }

        private int _line_id = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"line_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int line_id
        {
            get { return _line_id; }
            set { _line_id = value; }
        }

        private int _x = default(int);
        /// <summary>
        /// A negative x or y is written as a ten-byte varint, because TwosComplement does not
        /// zigzag-encode values.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private int _monster_id = default(int);
        /// <summary>
        /// Tag 7 is the last field, but tag numbers need not be contiguous. Adding a field means
        /// choosing an unused tag so older readers keep it as unknown extension data.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"monster_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int monster_id
        {
            get { return _monster_id; }
            set { _monster_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
