/*
 * Protobuf message gs2c_equip_streng with an int result, an int binded, a repeated properity list
 * base_strong and an int last_strong_id under tags 1 to 4. Scalar members default to 0 and are
 * skipped on write at that value. The list is populated in place during reads.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_equip_streng")]
    public class gs2c_equip_streng : IExtensible
    {
        public gs2c_equip_streng() { }

        private int _result = default(int);
        /// <summary>
        /// Tag 1. A result of 0 is indistinguishable from an omitted field because 0 is the
        /// default.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        private int _binded = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"binded", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int binded
        {
            get { return _binded; }
            set { _binded = value; }
        }

        /// <summary>
        /// Read-only list under tag 3. Deserialization appends elements in wire order, and an empty
        /// list produces no bytes for this tag.
        /// </summary>
        private readonly List<properity> _base_strong = new List<properity>();
        [ProtoMember(3, Name = @"base_strong", DataFormat = DataFormat.Default)]
        public List<properity> base_strong
        {
            get { return _base_strong; }
        }

        private int _last_strong_id = default(int);
        /// <summary>
        /// Tag 4 comes after the repeated field. Tag order matters only for output layout, since
        /// protobuf readers accept fields in any order.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"last_strong_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int last_strong_id
        {
            get { return _last_strong_id; }
            set { _last_strong_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
