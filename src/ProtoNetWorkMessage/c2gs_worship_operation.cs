/*
 * Carries one integer, operation_type, as protobuf field 1 of the c2gs_worship_operation message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_worship_operation")]
    public class c2gs_worship_operation : IExtensible
    {
        public c2gs_worship_operation() { }

        private int _operation_type = default(int);
        /// <summary>
        /// Optional with a default of 0, so protobuf-net writes nothing when the value is 0 and a
        /// receiver gets 0 from the initializer. Example: 2 is sent as tag byte 0x08 then 0x02,
        /// while any negative value takes a ten-byte varint.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"operation_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int operation_type
        {
            get { return _operation_type; }
            set { _operation_type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
