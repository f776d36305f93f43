/*
 * Holds a repeated list of challenge_player messages under tag 1, preserving unrecognized fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_change_arena")]
    public class gs2c_change_arena : IExtensible
    {
        public gs2c_change_arena() { }

        /// <summary>
        /// The list is readonly and never null. Each entry is written length-prefixed under key
        /// 0x0A, and an empty list writes nothing.
        /// </summary>
        private readonly List<challenge_player> _players = new List<challenge_player>();
        [ProtoMember(1, Name = @"players", DataFormat = DataFormat.Default)]
        public List<challenge_player> players
        {
            get { return _players; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
