/*
 * Protobuf message for one boss entry: monster_data_id, state, line_id and next_time as int fields
 * 1 to 4, each reading as 0 when absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"boss_info")]
    public class boss_info : IExtensible
    {
        public boss_info() { }

        private int _monster_data_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"monster_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int monster_data_id
        {
            get { return _monster_data_id; }
            set { _monster_data_id = value; }
        }

        /// <summary>
        /// state is a raw int, not an enum, so any value the sender uses still deserializes.
        /// </summary>
        private int _state = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        private int _line_id = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"line_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int line_id
        {
            get { return _line_id; }
            set { _line_id = value; }
        }

        /// <summary>
        /// Zero is both the default and what an omitted next_time reads as, so a sent 0 and a
        /// missing field look the same.
        /// </summary>
        private int _next_time = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"next_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int next_time
        {
            get { return _next_time; }
            set { _next_time = value; }
        }

        /// <summary>
        /// Holds fields this contract does not name; GetExtensionObject creates it on demand.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
