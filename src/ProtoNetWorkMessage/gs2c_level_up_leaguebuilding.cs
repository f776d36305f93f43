/*
 * Holds buildingtype, buildinglevel and fund as optional int tags 1 to 3 in a protobuf-net
 * contract, and leaves each off the wire when it is 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_level_up_leaguebuilding")]
    public class gs2c_level_up_leaguebuilding : IExtensible
    {
        public gs2c_level_up_leaguebuilding() { }

        /// <summary>
        /// buildingtype is a plain int, not an enum, so any value decodes without a check. A type
        /// of 0 cannot be told apart from an unset field.
        /// </summary>
        private int _buildingtype = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"buildingtype", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buildingtype
        {
            get { return _buildingtype; }
            set { _buildingtype = value; }
        }

        private int _buildinglevel = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"buildinglevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buildinglevel
        {
            get { return _buildinglevel; }
            set { _buildinglevel = value; }
        }

        private int _fund = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"fund", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fund
        {
            get { return _fund; }
            set { _fund = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
