/*
 * Holds a repeated shabake_war_league_info list in protobuf-net field 1. Deserialization adds to
 * the pre-allocated list, so decoding into a reused instance accumulates entries from both
 * payloads unless the list is cleared first.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_shabake_war_apply_list")]
    public class gs2c_shabake_war_apply_list : IExtensible
    {
        public gs2c_shabake_war_apply_list() { }

        private readonly List<shabake_war_league_info> _apply_list = new List<shabake_war_league_info>();
        [ProtoMember(1, Name = @"apply_list", DataFormat = DataFormat.Default)]
        public List<shabake_war_league_info> apply_list
        {
            get { return _apply_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
