/*
 * Carries a repeated list of player_copy_cd_info messages as protobuf field 1, each written
 * length-prefixed, with unknown fields kept for re-serialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_all_copy_cd_info")]
    public class gs2c_all_copy_cd_info : IExtensible
    {
        public gs2c_all_copy_cd_info() { }

        /// <summary>
        /// An empty list writes nothing, and a missing field yields an empty list rather than null,
        /// so callers can iterate copy_cd_infos without a null check.
        /// </summary>
        private readonly List<player_copy_cd_info> _copy_cd_infos = new List<player_copy_cd_info>();
        [ProtoMember(1, Name = @"copy_cd_infos", DataFormat = DataFormat.Default)]
        public List<player_copy_cd_info> copy_cd_infos
        {
            get { return _copy_cd_infos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
