/*
 * Declares a protobuf-net message carrying one optional int, map_data_id, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_changemap_at_transport")]
    public class c2gs_changemap_at_transport : IExtensible
    {
        public c2gs_changemap_at_transport() { }

        private int _map_data_id = default(int);
        /// <summary>
        /// map_data_id 0 matches the DefaultValue and is not serialized, so a zero id and a missing
        /// id arrive identical; a negative id costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"map_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int map_data_id
        {
            get { return _map_data_id; }
            set { _map_data_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
