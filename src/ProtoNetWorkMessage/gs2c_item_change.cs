/*
 * Protobuf message gs2c_item_change with ints temp (tag 1) and index (tag 2) and a repeated
 * change_value list (tag 3). Scalars default to 0 and are omitted at that value, while the list is
 * filled in place during reads.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_item_change")]
    public class gs2c_item_change : IExtensible
    {
        public gs2c_item_change() { }

        private int _temp = default(int);
        /// <summary>
        /// Tag 1. Because 0 is the default, a receiver cannot tell an explicit 0 from a missing
        /// field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"temp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int temp
        {
            get { return _temp; }
            set { _temp = value; }
        }

        private int _index = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// The element type is change_value, not the gs2c_item_change__changes_e contract defined
        /// alongside. Changing the element type alters how tag 3 decodes.
        /// </summary>
        private readonly List<change_value> _changes = new List<change_value>();
        [ProtoMember(3, Name = @"changes", DataFormat = DataFormat.Default)]
        public List<change_value> changes
        {
            get { return _changes; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
