/*
 * Protocol Buffers contract carrying an int id (field 1) and a league_name string (field 2).
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_update_shabake_info")]
    public class gs2c_update_shabake_info : IExtensible
    {
        public gs2c_update_shabake_info() { }

        /// <summary>
        /// An int id, unlike the long ids in gs2c_teleport and gs2c_team_info; an id of 0 is not
        /// written.
        /// </summary>
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Encoded as length-prefixed UTF-8 under tag byte 0x12; a name still equal to its
        /// DefaultValue is skipped.
        /// </summary>
        private string _league_name = "";
        [ProtoMember(2, IsRequired = false, Name = @"league_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string league_name
        {
            get { return _league_name; }
            set { _league_name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
