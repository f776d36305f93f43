/*
 * Declares a protobuf-net message carrying one optional int, index, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_bag_to_warehouse")]
    public class c2gs_bag_to_warehouse : IExtensible
    {
        public c2gs_bag_to_warehouse() { }

        private int _index = default(int);
        /// <summary>
        /// Zero equals the DefaultValue and is not written, so index 0 and an unset index arrive
        /// the same; a negative value takes ten bytes as a TwosComplement varint.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
