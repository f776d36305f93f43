/*
 * Protocol Buffers contract wrapping a repeated list of gs2c_team_info records, each nested as a
 * full team message under field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_team_info_list")]
    public class gs2c_team_info_list : IExtensible
    {
        public gs2c_team_info_list() { }

        /// <summary>
        /// Readonly and never null; an empty list serializes to nothing, so zero teams read back as
        /// an empty list.
        /// </summary>
        private readonly List<gs2c_team_info> _team_info_list = new List<gs2c_team_info>();
        [ProtoMember(1, Name = @"team_info_list", DataFormat = DataFormat.Default)]
        public List<gs2c_team_info> team_info_list
        {
            get { return _team_info_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
