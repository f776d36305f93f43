/*
 * Protobuf message gs2c_equip_xilian carrying a repeated properity list show_rand (tag 1), an int
 * binded (tag 2) and an int type (tag 3). Scalars are optional varints defaulting to 0, and
 * unknown tags are retained in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_equip_xilian")]
    public class gs2c_equip_xilian : IExtensible
    {
        public gs2c_equip_xilian() { }

        /// <summary>
        /// The getter exposes the same list instance for the object's lifetime. Callers add to it
        /// rather than replace it, and decoding fills it the same way.
        /// </summary>
        private readonly List<properity> _show_rand = new List<properity>();
        [ProtoMember(1, Name = @"show_rand", DataFormat = DataFormat.Default)]
        public List<properity> show_rand
        {
            get { return _show_rand; }
        }

        private int _binded = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"binded", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int binded
        {
            get { return _binded; }
            set { _binded = value; }
        }

        private int _type = default(int);
        /// <summary>
        /// Tag 3. A type of 0 is not serialized, so a receiver reads 0 both when it was sent and
        /// when it was absent.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
