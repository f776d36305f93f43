/*
 * Carries a single 64-bit league_id as protobuf field 1, with unknown fields kept in the extension
 * object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_apply_league")]
    public class gs2c_apply_league : IExtensible
    {
        public gs2c_apply_league() { }

        private long _league_id = default(long);
        /// <summary>
        /// A league_id of 0 is the DefaultValue and is skipped. Any other id is a varint after key
        /// 08, so ids up to 127 cost one byte, while a negative id costs ten.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"league_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
