/*
 * Carries a repeated list of item_exchange_info entries as field 1 of
 * gs2c_activity_item_exchange_info; an empty list writes an empty body.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_activity_item_exchange_info")]
    public class gs2c_activity_item_exchange_info : IExtensible
    {
        public gs2c_activity_item_exchange_info() { }

        /// <summary>
        /// The list has no setter, so deserialization and callers both add to this instance; each
        /// entry is written as its own length-prefixed item tagged 1.
        /// </summary>
        private readonly List<item_exchange_info> _item_exchange_infos = new List<item_exchange_info>();
        [ProtoMember(1, Name = @"item_exchange_infos", DataFormat = DataFormat.Default)]
        public List<item_exchange_info> item_exchange_infos
        {
            get { return _item_exchange_infos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
