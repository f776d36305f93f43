/*
 * Protobuf message gs2c_equip_replace_prop pairing a repeated properity list under tag 1 with an
 * int binded under tag 2. Unknown tags go to the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_equip_replace_prop")]
    public class gs2c_equip_replace_prop : IExtensible
    {
        public gs2c_equip_replace_prop() { }

        /// <summary>
        /// Each element is written as its own length-delimited tag-1 entry. Read-only, so decoded
        /// entries are added to the existing list.
        /// </summary>
        private readonly List<properity> _rand = new List<properity>();
        [ProtoMember(1, Name = @"rand", DataFormat = DataFormat.Default)]
        public List<properity> rand
        {
            get { return _rand; }
        }

        private int _binded = default(int);
        /// <summary>
        /// TwosComplement writes a plain varint: 1 takes one byte, while -1 takes ten. A value of 0
        /// is omitted as the default.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"binded", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int binded
        {
            get { return _binded; }
            set { _binded = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
