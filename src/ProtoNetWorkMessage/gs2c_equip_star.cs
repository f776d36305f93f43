/*
 * Protobuf message gs2c_equip_star holding equip_id (long, tag 1), rise_star (long, tag 2) and
 * bind (int, tag 3). All three are optional varints that fall back to 0 when absent. Extra tags
 * are preserved through the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_equip_star")]
    public class gs2c_equip_star : IExtensible
    {
        public gs2c_equip_star() { }

        private long _equip_id = default(long);
        /// <summary>
        /// Omitted when 0 because it equals the declared default, so a zero id and a missing id
        /// cannot be told apart on the receiving side.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"equip_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        private long _rise_star = default(long);
        /// <summary>
        /// Declared as long while bind is int, so changing either type must match the peer's field
        /// type for tag 2 to decode the same value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"rise_star", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long rise_star
        {
            get { return _rise_star; }
            set { _rise_star = value; }
        }

        private int _bind = default(int);
        /// <summary>
        /// Plain varint encoding: negative values cost ten bytes, and 0 is not written.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"bind", DataFormat = DataFormat.TwosComplement)]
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
