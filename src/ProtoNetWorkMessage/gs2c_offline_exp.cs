/*
 * A protobuf-net message with two 32-bit varint counters, offline_time and offline_exp on tags 1
 * and 2, plus a repeated item_data_info list on tag 3. Counters at zero are not written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_offline_exp")]
    public class gs2c_offline_exp : IExtensible
    {
        public gs2c_offline_exp() { }

        private int _offline_time = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"offline_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int offline_time
        {
            get { return _offline_time; }
            set { _offline_time = value; }
        }

        private int _offline_exp = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"offline_exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int offline_exp
        {
            get { return _offline_exp; }
            set { _offline_exp = value; }
        }

        /// <summary>
        /// The list is created with the object and has no setter, so it is never null and callers
        /// fill it with Add. Each element is written as its own tag-3 entry, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly List<item_data_info> _items = new List<item_data_info>();
        [ProtoMember(3, Name = @"items", DataFormat = DataFormat.Default)]
        public List<item_data_info> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
