/*
 * Protobuf message gs2c_item_change__changes_e holding one optional int value under tag 1, plus an
 * extension slot.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_item_change__changes_e")]
    public class gs2c_item_change__changes_e : IExtensible
    {
        public gs2c_item_change__changes_e() { }

        private int _value = default(int);
        /// <summary>
        /// Inside the setter, value names the incoming argument. Assigning it to _value keeps the
        /// property and the setter keyword from colliding.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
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
