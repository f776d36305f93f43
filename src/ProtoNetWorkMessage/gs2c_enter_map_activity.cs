/*
 * Holds exp, coin and a member named double as three varint integers under tags 1 to 3 of a
 * protobuf-net message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_enter_map_activity")]
    public class gs2c_enter_map_activity : IExtensible
    {
        public gs2c_enter_map_activity() { }

        /// <summary>
        /// Omitted when 0; an exp of 100 encodes as 08 64.
        /// </summary>
        private int _exp = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private int _coin = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"coin", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }

        private int _double = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"double", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int @double
        {
            get { return _double; }
            set { _double = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
