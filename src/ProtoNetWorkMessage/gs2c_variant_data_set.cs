/*
 * Protobuf message pairing one integer type code with a repeated list of variant_data entries;
 * protobuf-net fills both when reading and skips zero or empty values when writing.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_variant_data_set")]
    public class gs2c_variant_data_set : IExtensible
    {
        public gs2c_variant_data_set() { }

        private int _variant_type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"variant_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int variant_type
        {
            get { return _variant_type; }
            set { _variant_type = value; }
        }

        /// <summary>
        /// Getter-only over a readonly backing list, so deserialization appends into this same
        /// instance; each entry is written under tag 2 on its own, and nothing is written when the
        /// list is empty.
        /// </summary>
        private readonly List<variant_data> _variant_list = new List<variant_data>();
        [ProtoMember(2, Name = @"variant_list", DataFormat = DataFormat.Default)]
        public List<variant_data> variant_list
        {
            get { return _variant_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
