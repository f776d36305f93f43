/*
 * Protobuf message gs2c_get_pay_list with one repeated pay_info list under tag 1, plus an
 * extension slot.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_get_pay_list")]
    public class gs2c_get_pay_list : IExtensible
    {
        public gs2c_get_pay_list() { }

        private readonly List<pay_info> _pay_list = new List<pay_info>();
        /// <summary>
        /// Populated in place. Each element is a separate tag-1 entry, and an empty list emits
        /// nothing.
        /// </summary>
        [ProtoMember(1, Name = @"pay_list", DataFormat = DataFormat.Default)]
        public List<pay_info> pay_list
        {
            get { return _pay_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
