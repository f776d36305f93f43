/*
 * Wraps a single nested boss_info message as protobuf field 1, keeping unrecognized fields for
 * round-tripping.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_boss_info_update")]
    public class gs2c_boss_info_update : IExtensible
    {
        public gs2c_boss_info_update() { }

        private boss_info _boss_info = null;
        /// <summary>
        /// The nested message is length-prefixed under key 0x0A. A null value is not serialized,
        /// and a missing field leaves boss_info null on the receiving side.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"boss_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public boss_info boss_info
        {
            get { return _boss_info; }
            set { _boss_info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
