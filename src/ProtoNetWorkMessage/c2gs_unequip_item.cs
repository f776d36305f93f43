/*
 * Protobuf-net message with one int, part, serialized under member number 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_unequip_item")]
    public class c2gs_unequip_item : IExtensible
    {
        public c2gs_unequip_item() { }

        private int _part = default(int);
        /// <summary>
        /// part is not range-checked in this class. 0 is omitted on the wire and reads back as 0,
        /// while a negative value costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"part", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int part
        {
            get { return _part; }
            set { _part = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
