/*
 * Holds an int type under tag 1 and a repeated item_info list under tag 2, preserving unknown
 * fields through the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_bag_items")]
    public class gs2c_bag_items : IExtensible
    {
        public gs2c_bag_items() { }

        private int _type = default(int);
        /// <summary>
        /// Type 0 equals DefaultValue and is left off, so it reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Each item is a separate length-prefixed message under key 0x12. The list has no setter,
        /// so deserialization fills this instance's list.
        /// </summary>
        private readonly List<item_info> _items = new List<item_info>();
        [ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
        public List<item_info> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
