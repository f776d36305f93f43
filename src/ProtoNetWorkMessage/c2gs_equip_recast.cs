/*
 * Declares a protobuf-net message with a long equip_id, a repeated int list locks, an int
 * cost_type and an int pos, under tags 1 to 4.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_equip_recast")]
    public class c2gs_equip_recast : IExtensible
    {
        public c2gs_equip_recast() { }

        private long _equip_id = default(long);
        /// <summary>
        /// equip_id is a 64-bit varint and is omitted when 0, the DefaultValue.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"equip_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        /// <summary>
        /// locks is readonly with only a getter, so callers add to the existing list and
        /// protobuf-net appends to it on deserialize; an empty list writes nothing.
        /// </summary>
        private readonly List<int> _locks = new List<int>();
        /// <summary>
        /// Without IsPacked, each lock value is written with its own tag 2 header.
        /// </summary>
        [ProtoMember(2, Name = @"locks", DataFormat = DataFormat.TwosComplement)]
        public List<int> locks
        {
            get { return _locks; }
        }

        private int _cost_type = default(int);
        /// <summary>
        /// cost_type and pos are skipped when 0, so zero and unset decode the same; a negative
        /// value takes ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"cost_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cost_type
        {
            get { return _cost_type; }
            set { _cost_type = value; }
        }

        private int _pos = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
