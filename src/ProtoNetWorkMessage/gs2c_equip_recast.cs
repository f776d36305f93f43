/*
 * Protobuf message gs2c_equip_recast with three tagged members: a 64-bit equip_id (tag 1), an int
 * pos (tag 2) and a repeated recast_prop list (tag 3). protobuf-net fills and reads these through
 * their tags, and unrecognised tags are held in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_equip_recast")]
    public class gs2c_equip_recast : IExtensible
    {
        public gs2c_equip_recast() { }

        private long _equip_id = default(long);
        /// <summary>
        /// Zero matches the declared default, so protobuf-net leaves the field off the wire and an
        /// absent tag reads back as 0. An id of 300 encodes as a two-byte varint.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"equip_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        private int _pos = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// There is no setter, so deserialization appends into this list. Merging into an instance
        /// that already holds entries adds to them, and an empty list writes nothing.
        /// </summary>
        private readonly List<recast_prop> _recasts = new List<recast_prop>();
        [ProtoMember(3, Name = @"recasts", DataFormat = DataFormat.Default)]
        public List<recast_prop> recasts
        {
            get { return _recasts; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
