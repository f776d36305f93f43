/*
 * Protocol Buffers contract wrapping a repeated list of treasure_exchange_info records as field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_treasure_exchange_init")]
    public class gs2c_treasure_exchange_init : IExtensible
    {
        public gs2c_treasure_exchange_init() { }

        /// <summary>
        /// Each entry is written as a separate length-prefixed record with tag byte 0x0A; the list
        /// is never null and an empty one adds no bytes.
        /// </summary>
        private readonly List<treasure_exchange_info> _exchange_infos = new List<treasure_exchange_info>();
        [ProtoMember(1, Name = @"exchange_infos", DataFormat = DataFormat.Default)]
        public List<treasure_exchange_info> exchange_infos
        {
            get { return _exchange_infos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
