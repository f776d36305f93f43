/*
 * Protobuf message holding seven optional integer counters under tags 1 to 7, all varint-encoded
 * with zero as the default. protobuf-net reads and writes them through the public properties. A
 * field left at zero is not written, and a field absent from incoming bytes keeps zero from its
 * initializer. Unknown tags go to the extension object, so they survive a re-serialize.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_worship_info")]
    public class gs2c_worship_info : IExtensible
    {
        public gs2c_worship_info() { }

        /// <summary>
        /// The key for tag 1 is the byte 0x08 (field 1 shifted left three bits, wire type 0). A
        /// count of 5 follows as the single byte 0x05, two bytes in all.
        /// </summary>
        private int _flower_count = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"flower_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int flower_count
        {
            get { return _flower_count; }
            set { _flower_count = value; }
        }

        private int _egg_count = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"egg_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int egg_count
        {
            get { return _egg_count; }
            set { _egg_count = value; }
        }

        private int _flower_give_left = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"flower_give_left", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int flower_give_left
        {
            get { return _flower_give_left; }
            set { _flower_give_left = value; }
        }

        private int _egg_give_left = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"egg_give_left", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int egg_give_left
        {
            get { return _egg_give_left; }
            set { _egg_give_left = value; }
        }

        private int _coin_worship_left = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"coin_worship_left", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int coin_worship_left
        {
            get { return _coin_worship_left; }
            set { _coin_worship_left = value; }
        }

        private int _treasure_worship_left = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"treasure_worship_left", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int treasure_worship_left
        {
            get { return _treasure_worship_left; }
            set { _treasure_worship_left = value; }
        }

        /// <summary>
        /// Carried as a full int with no range check here; any nonzero value, including negatives,
        /// is written, and only zero is left off the wire.
        /// </summary>
        private int _have_host = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"have_host", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int have_host
        {
            get { return _have_host; }
            set { _have_host = value; }
        }

        /// <summary>
        /// Holds fields from incoming bytes whose tags this class does not declare. It is created
        /// only when the serializer asks with createIfMissing true, so it stays null for messages
        /// with no such fields.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
