/*
 * Protobuf message carrying one award entry: an item id as field 1 and its count as field 2. Both
 * are optional ints that read as 0 when the sender leaves them out.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"activity_map_award")]
    public class activity_map_award : IExtensible
    {
        public activity_map_award() { }

        private int _item_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _item_number = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"item_number", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_number
        {
            get { return _item_number; }
            set { _item_number = value; }
        }

        /// <summary>
        /// Keeps any fields this contract does not name, so they are written back out when the
        /// message is serialized again; GetExtensionObject creates it only when asked to.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
