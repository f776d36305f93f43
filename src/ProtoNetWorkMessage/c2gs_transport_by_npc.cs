/*
 * Protobuf-net message with one int, to_npc_data_id, at member number 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_transport_by_npc")]
    public class c2gs_transport_by_npc : IExtensible
    {
        public c2gs_transport_by_npc() { }

        private int _to_npc_data_id = default(int);
        /// <summary>
        /// The tag here is 1, while the same-named member of c2gs_pre_transport_by_npc uses tag 3.
        /// Bytes written for one type therefore do not land in that member of the other. A value of
        /// 0 is not written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"to_npc_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int to_npc_data_id
        {
            get { return _to_npc_data_id; }
            set { _to_npc_data_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
