/*
 * Protocol Buffers contract wrapping one optional nested player_copy_cd_info message as field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_updat_player_copy_cd_info")]
    public class gs2c_updat_player_copy_cd_info : IExtensible
    {
        public gs2c_updat_player_copy_cd_info() { }

        /// <summary>
        /// Null means field 1 is not written and a reader leaves it null; otherwise the nested
        /// record is length-prefixed under tag byte 0x0A.
        /// </summary>
        private player_copy_cd_info _copy_cd_info = null;
        [ProtoMember(1, IsRequired = false, Name = @"copy_cd_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public player_copy_cd_info copy_cd_info
        {
            get { return _copy_cd_info; }
            set { _copy_cd_info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
