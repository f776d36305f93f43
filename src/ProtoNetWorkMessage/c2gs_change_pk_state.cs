/*
 * Declares a protobuf-net message carrying one optional int, pk_state, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_change_pk_state")]
    public class c2gs_change_pk_state : IExtensible
    {
        public c2gs_change_pk_state() { }

        private int _pk_state = default(int);
        /// <summary>
        /// A pk_state of 0 matches the DefaultValue and is skipped, so the receiver cannot
        /// distinguish it from an absent field; negative values cost ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"pk_state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pk_state
        {
            get { return _pk_state; }
            set { _pk_state = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
