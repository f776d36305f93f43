/*
 * Protobuf message with two optional integers at tags 1 and 2, written as varints and skipped when
 * zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"hunt_cfg")]
    public class hunt_cfg : IExtensible
    {
        public hunt_cfg() { }

        private int _hunt_num = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"hunt_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hunt_num
        {
            get { return _hunt_num; }
            set { _hunt_num = value; }
        }

        /// <summary>
        /// Values above 127 need more than one varint byte: 300 encodes as 0xAC 0x02, and any
        /// negative value takes ten bytes.
        /// </summary>
        private int _hunt_cost = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"hunt_cost", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hunt_cost
        {
            get { return _hunt_cost; }
            set { _hunt_cost = value; }
        }

        /// <summary>
        /// Keeps unknown tags, so a message that is decoded and then re-encoded still carries them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
