/*
 * Protobuf-net contract for an index and value pair of ints under tags 1 and 2, each an optional
 * plain varint.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"variant_data")]
    public class variant_data : IExtensible
    {
        public variant_data() { }

        private int _index = default(int);
        /// <summary>
        /// With index = 0 and value = 0, neither field is written and the encoded message is empty.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private int _value = default(int);
        /// <summary>
        /// Inside the setter, value is the setter's implicit parameter, not this property, so the
        /// setter assigns the incoming value to _value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
