/*
 * Declares a protobuf-net message whose only field is a repeated int list, index, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_equip_decompose")]
    public class c2gs_equip_decompose : IExtensible
    {
        public c2gs_equip_decompose() { }

        /// <summary>
        /// The list is created once and exposed only by a getter, so deserialization appends to it;
        /// an empty list produces no bytes and decodes back to an empty list.
        /// </summary>
        private readonly List<int> _index = new List<int>();
        [ProtoMember(1, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public List<int> index
        {
            get { return _index; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
