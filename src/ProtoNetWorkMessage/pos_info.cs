/*
 * Holds an integer x and y pair as a protobuf-net message, with each coordinate an optional varint
 * field that defaults to zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"pos_info")]
    public class pos_info : IExtensible
    {
        public pos_info() { }

        /// <summary>
        /// A point at 0,0 serializes to zero bytes, since both fields equal their defaults.
        /// Negative coordinates each take ten bytes.
        /// </summary>
        private int _x = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
