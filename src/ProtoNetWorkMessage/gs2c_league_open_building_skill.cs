/*
 * Carries a repeated list of int skill_ids under protobuf tag 1, with unknown fields kept in the
 * extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_league_open_building_skill")]
    public class gs2c_league_open_building_skill : IExtensible
    {
        public gs2c_league_open_building_skill() { }

        /// <summary>
        /// The member is not packed, so each id is written as its own tagged varint.
        /// </summary>
        private readonly List<int> _skill_ids = new List<int>();
        [ProtoMember(1, Name = @"skill_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> skill_ids
        {
            get { return _skill_ids; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
