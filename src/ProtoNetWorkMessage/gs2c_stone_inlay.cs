/*
 * Describes an equipment id (tag 1), a nested stone_item_info (tag 2) and two 32-bit integers,
 * op_type and bind (tags 3 and 4). Scalars equal to 0 and a null nested object are skipped on
 * write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_stone_inlay")]
    public class gs2c_stone_inlay : IExtensible
    {
        public gs2c_stone_inlay() { }

        private long _equip_id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"equip_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        /// <summary>
        /// Nullable nested message that stays null unless the payload contains tag 2, so readers
        /// must check it before use. When present, it is written as a length-delimited submessage.
        /// </summary>
        private stone_item_info _hole = null;
        [ProtoMember(2, IsRequired = false, Name = @"hole", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public stone_item_info hole
        {
            get { return _hole; }
            set { _hole = value; }
        }

        private int _op_type = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"op_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }

        /// <summary>
        /// bind is an int, not a bool, so any 32-bit value can be carried. A value of 0 is omitted.
        /// </summary>
        private int _bind = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"bind", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bind
        {
            get { return _bind; }
            set { _bind = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
