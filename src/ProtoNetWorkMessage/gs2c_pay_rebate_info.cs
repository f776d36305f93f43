/*
 * A protobuf-net message without members. Decoding any payload into it keeps nothing but unknown
 * tags, which GetExtensionObject stores for re-encoding.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_pay_rebate_info")]
    public class gs2c_pay_rebate_info : IExtensible
    {
        public gs2c_pay_rebate_info() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
