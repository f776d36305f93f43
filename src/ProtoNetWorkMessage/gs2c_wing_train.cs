/*
 * Protobuf message of three optional integers at tags 1 to 3, each written as a plain varint and
 * left out when it equals zero, so a reader cannot tell an explicit zero from a missing field.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_wing_train")]
    public class gs2c_wing_train : IExtensible
    {
        public gs2c_wing_train() { }

        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _wing = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"wing", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int wing
        {
            get { return _wing; }
            set { _wing = value; }
        }

        /// <summary>
        /// Because the property is itself named value, the setter's value means the implicit setter
        /// parameter, not the property. Under TwosComplement a negative number costs ten bytes on
        /// the wire.
        /// </summary>
        private int _value = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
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
