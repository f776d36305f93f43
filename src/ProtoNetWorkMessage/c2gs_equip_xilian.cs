/*
 * Defines the c2gs_equip_xilian protobuf-net contract with index, equip_id and type on tags 1 to 3
 * and a repeated int list fix_props on tag 4. Scalar members drop out of the payload when zero,
 * while the list writes one entry per element.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_equip_xilian")]
    public class c2gs_equip_xilian : IExtensible
    {
        public c2gs_equip_xilian() { }

        private int _index = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private long _equip_id = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"equip_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        private int _type = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// The list is readonly and created with the object, so fix_props is never null and callers
        /// fill it with Add. With no packed option, each element goes out with its own tag 4 key,
        /// and an empty list writes nothing.
        /// </summary>
        private readonly List<int> _fix_props = new List<int>();
        [ProtoMember(4, Name = @"fix_props", DataFormat = DataFormat.TwosComplement)]
        public List<int> fix_props
        {
            get { return _fix_props; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
