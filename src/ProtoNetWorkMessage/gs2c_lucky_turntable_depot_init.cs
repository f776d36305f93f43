/*
 * Carries a repeated list of depot_item messages at tag 1, each written as its own
 * length-delimited entry. On read, protobuf-net fills the get-only list in place.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_lucky_turntable_depot_init")]
    public class gs2c_lucky_turntable_depot_init : IExtensible
    {
        public gs2c_lucky_turntable_depot_init() { }

        private readonly List<depot_item> _items = new List<depot_item>();
        [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
        public List<depot_item> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
