/*
 * Holds one integer, team_set, as a protobuf-net message; zero is its declared default and the
 * member is not required, so zero is left off the wire and an absent field reads back as zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_change_team_set")]
    public class gs2c_change_team_set : IExtensible
    {
        public gs2c_change_team_set() { }

        private int _team_set = default(int);
        /// <summary>
        /// Tag 1 is a varint, so the value 3 encodes as the bytes 08 03.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"team_set", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int team_set
        {
            get { return _team_set; }
            set { _team_set = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
