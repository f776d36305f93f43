/*
 * Defines the c2gs_league_warehouse_buy protobuf-net contract holding one long id on tag 1 plus an
 * extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_league_warehouse_buy")]
    public class c2gs_league_warehouse_buy : IExtensible
    {
        public c2gs_league_warehouse_buy() { }

        private long _id = default(long);
        /// <summary>
        /// Encoded as a varint on tag 1. An id of zero equals the default, so it is not written and
        /// decodes as zero.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
