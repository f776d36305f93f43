/*
 * Carries three integers as protobuf fields 1 to 3, an NPC data id, an item data id and a count,
 * encoded as plain varints by protobuf-net. Zero values are omitted from the wire and read back as
 * 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_npc_buy")]
    public class c2gs_npc_buy : IExtensible
    {
        public c2gs_npc_buy() { }

        private int _npc_data_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"npc_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int npc_data_id
        {
            get { return _npc_data_id; }
            set { _npc_data_id = value; }
        }

        private int _item_data_id = default(int);
        /// <summary>
        /// Example: item_data_id 150 is written as key 0x10 then 0x96 0x01.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"item_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_data_id
        {
            get { return _item_data_id; }
            set { _item_data_id = value; }
        }

        private int _num = default(int);
        /// <summary>
        /// num is stored as given with no lower bound; a negative count encodes as ten bytes and 0
        /// is simply not sent.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
