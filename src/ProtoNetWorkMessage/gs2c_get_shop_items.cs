/*
 * Protobuf message gs2c_get_shop_items with one repeated shop_item list under tag 1, plus an
 * extension slot.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_get_shop_items")]
    public class gs2c_get_shop_items : IExtensible
    {
        public gs2c_get_shop_items() { }

        private readonly List<shop_item> _shop_items = new List<shop_item>();
        /// <summary>
        /// Read-only. Decoding appends elements in wire order, and merging into an existing
        /// instance keeps earlier entries.
        /// </summary>
        [ProtoMember(1, Name = @"shop_items", DataFormat = DataFormat.Default)]
        public List<shop_item> shop_items
        {
            get { return _shop_items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
