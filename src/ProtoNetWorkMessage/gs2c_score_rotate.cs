/*
 * Packs four optional 32-bit varint fields, tagged 1 through 4 in declaration order. Each field
 * equal to 0 is skipped during serialization, so an all-zero instance encodes to an empty payload.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_score_rotate")]
    public class gs2c_score_rotate : IExtensible
    {
        public gs2c_score_rotate() { }

        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// The property is itself named value, but inside its setter the name refers to the
        /// implicit setter parameter. The assignment therefore stores the incoming number.
        /// </summary>
        private int _value = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

        private int _use_time = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"use_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int use_time
        {
            get { return _use_time; }
            set { _use_time = value; }
        }

        /// <summary>
        /// This is tag 4. Renumbering any of these tags would break compatibility with peers that
        /// use the existing layout.
        /// </summary>
        private int _cost = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"cost", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
