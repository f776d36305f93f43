/*
 * Defines the c2gs_get_league_member protobuf-net contract with one int page on tag 1 and an
 * extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_get_league_member")]
    public class c2gs_get_league_member : IExtensible
    {
        public c2gs_get_league_member() { }

        private int _page = default(int);
        /// <summary>
        /// Sent as a plain varint. A page of zero matches the default and is not written, so it
        /// reads back as zero on the other side.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
