/*
 * Pairs a line_id with a state as a two-field protobuf message for protobuf-net. Both are plain
 * varint ints that default to zero and are omitted from the output when zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"line_info")]
    public class line_info : IExtensible
    {
        public line_info() { }

        private int _line_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"line_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int line_id
        {
            get { return _line_id; }
            set { _line_id = value; }
        }

        /// <summary>
        /// A state of 0 cannot be told apart from an absent field, since both decode to the
        /// default.
        /// </summary>
        private int _state = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
