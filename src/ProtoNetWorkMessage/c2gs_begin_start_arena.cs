/*
 * Declares a protobuf-net message carrying one optional int, rank, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_begin_start_arena")]
    public class c2gs_begin_start_arena : IExtensible
    {
        public c2gs_begin_start_arena() { }

        private int _rank = default(int);
        /// <summary>
        /// A rank of 0 matches the DefaultValue and is left off the wire, so the receiver cannot
        /// tell it from an unset rank; negative ranks cost ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
