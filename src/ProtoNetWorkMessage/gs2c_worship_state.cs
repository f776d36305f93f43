/*
 * Protobuf message with four optional integer fields at tags 1 to 4, each varint-encoded and
 * dropped from the output when zero; reading fills them through the setters and leaves any missing
 * one at zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_worship_state")]
    public class gs2c_worship_state : IExtensible
    {
        public gs2c_worship_state() { }

        /// <summary>
        /// Zero is both the default and the value seen for an absent tag, so a receiver that treats
        /// zero as a particular result cannot tell it from an omitted field.
        /// </summary>
        private int _result = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        private int _operation_type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"operation_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int operation_type
        {
            get { return _operation_type; }
            set { _operation_type = value; }
        }

        private int _daily_left_count = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"daily_left_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int daily_left_count
        {
            get { return _daily_left_count; }
            set { _daily_left_count = value; }
        }

        private int _state_count = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"state_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state_count
        {
            get { return _state_count; }
            set { _state_count = value; }
        }

        /// <summary>
        /// Storage for unrecognized tags. GetExtensionObject creates it lazily through the shared
        /// Extensible helper, passing the field by reference so the created object is kept here.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
