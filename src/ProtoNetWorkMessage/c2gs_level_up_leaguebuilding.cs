/*
 * Wraps one integer as protobuf field 1 for protobuf-net; unknown fields met while reading are
 * kept in the extension object and written back on re-serialize.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_level_up_leaguebuilding")]
    public class c2gs_level_up_leaguebuilding : IExtensible
    {
        public c2gs_level_up_leaguebuilding() { }

        private int _buildingtype = default(int);
        /// <summary>
        /// Zero equals the declared default, so it is not written; a missing field 1 reads back as
        /// 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"buildingtype", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buildingtype
        {
            get { return _buildingtype; }
            set { _buildingtype = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
