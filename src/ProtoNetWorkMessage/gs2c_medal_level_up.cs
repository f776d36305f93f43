/*
 * Carries one optional int new_item_data_id at tag 1, written as a varint only when non-zero. An
 * instance left at 0 serializes to zero bytes, the same as an empty message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_medal_level_up")]
    public class gs2c_medal_level_up : IExtensible
    {
        public gs2c_medal_level_up() { }

        private int _new_item_data_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"new_item_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int new_item_data_id
        {
            get { return _new_item_data_id; }
            set { _new_item_data_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
