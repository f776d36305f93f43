/*
 * Declares a protobuf-net message carrying one optional int, copy_id, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_enter_copy_map")]
    public class c2gs_enter_copy_map : IExtensible
    {
        public c2gs_enter_copy_map() { }

        private int _copy_id = default(int);
        /// <summary>
        /// copy_id 0 equals the DefaultValue and is not written, so it decodes exactly like a
        /// missing copy_id; negative values take ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"copy_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int copy_id
        {
            get { return _copy_id; }
            set { _copy_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
