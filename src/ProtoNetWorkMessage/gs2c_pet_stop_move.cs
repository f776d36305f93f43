/*
 * A protobuf-net message with a 64-bit id on tag 1 and 32-bit pos_x, pos_y and pos_z on tags 2 to
 * 4. All four are optional varints that default to zero and are omitted from the encoding when
 * zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_pet_stop_move")]
    public class gs2c_pet_stop_move : IExtensible
    {
        public gs2c_pet_stop_move() { }

        private long _id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _pos_x = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"pos_x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos_x
        {
            get { return _pos_x; }
            set { _pos_x = value; }
        }

        private int _pos_y = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"pos_y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos_y
        {
            get { return _pos_y; }
            set { _pos_y = value; }
        }

        /// <summary>
        /// pos_z is a signed 32-bit value stored as a plain varint. A value of -1 therefore costs
        /// ten bytes on the wire, while small positive values take one or two.
        /// </summary>
        private int _pos_z = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"pos_z", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos_z
        {
            get { return _pos_z; }
            set { _pos_z = value; }
        }

        /// <summary>
        /// Holds unknown fields read from input so that they are written back out. It stays null
        /// until GetExtensionObject is called with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
