/*
 * An empty protobuf-net contract. Its serialized form is empty unless the extension object
 * captured unknown fields during a read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_pay_time")]
    public class gs2c_pay_time : IExtensible
    {
        public gs2c_pay_time() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
