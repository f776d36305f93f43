/*
 * Carries four optional numbers as protobuf fields 1 to 4: an int buff_id, two long values
 * duration and total_time, and an int power_percent. Zero values are omitted, so a receiver cannot
 * tell a zero value from one the sender never set.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_buffer_attach")]
    public class gs2c_buffer_attach : IExtensible
    {
        public gs2c_buffer_attach() { }

        private int _buff_id = default(int);
        /// <summary>
        /// Buff id 12 encodes as 08 0C. The keys for tags 2, 3 and 4 follow as 10, 18 and 20, all
        /// with varint wire type.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"buff_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buff_id
        {
            get { return _buff_id; }
            set { _buff_id = value; }
        }

        private long _duration = default(long);
        /// <summary>
        /// A long uses the same varint as an int, so small values stay short. A value of 5000
        /// encodes after key 10 as 88 27.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"duration", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        private long _total_time = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"total_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long total_time
        {
            get { return _total_time; }
            set { _total_time = value; }
        }

        private int _power_percent = default(int);
        /// <summary>
        /// Field 4 has key 20, so power_percent 50 is written as 20 32. Negative values take ten
        /// bytes under TwosComplement.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"power_percent", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int power_percent
        {
            get { return _power_percent; }
            set { _power_percent = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
