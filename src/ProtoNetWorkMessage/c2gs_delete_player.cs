/*
 * Defines the protobuf-net contract for a delete player request carrying one required 64-bit
 * player_id in field 1.
 */
using ProtoBuf;
using System;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_delete_player")]
    public class c2gs_delete_player : IExtensible
    {
        public c2gs_delete_player() { }
        private long _player_id;
        /// <summary>
        /// Because it is marked required, player_id is written even when its value is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
