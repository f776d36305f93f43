/*
 * Describes a depot_item with four integers, item_id, item_num, item_binding and item_index, under
 * protobuf fields 1 to 4. Each is optional and left off the wire when 0, so a receiver sees 0 for
 * any of them that was not sent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"depot_item")]
    public class depot_item : IExtensible
    {
        public depot_item() { }

        private int _item_id = default(int);
        /// <summary>
        /// item_id 0 is never written; an item whose id is 0 arrives looking the same as one with
        /// no id.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _item_num = default(int);
        /// <summary>
        /// item_num has no range check here; a negative count is accepted and costs ten bytes as a
        /// varint.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"item_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        private int _item_binding = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"item_binding", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_binding
        {
            get { return _item_binding; }
            set { _item_binding = value; }
        }

        private int _item_index = default(int);
        /// <summary>
        /// item_index is an int rather than a bool or enum, so any value can pass; with the default
        /// of 0 the first index is the one that is not sent.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"item_index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_index
        {
            get { return _item_index; }
            set { _item_index = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
