/*
 * Sends one int skill_id as protobuf field 1, with unknown fields preserved through the extension
 * object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_add_skill")]
    public class gs2c_add_skill : IExtensible
    {
        public gs2c_add_skill() { }

        private int _skill_id = default(int);
        /// <summary>
        /// An id of 0 equals DefaultValue and is left off the wire, so a receiver cannot tell a
        /// zero id from an absent one. Id 150 encodes as 08 96 01.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"skill_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
