/*
 * Holds three int fields, flag, object_flag and objectId, as an optional-field protobuf message
 * for protobuf-net, each defaulting to zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"player_awards_info")]
    public class player_awards_info : IExtensible
    {
        public player_awards_info() { }

        /// <summary>
        /// flag and object_flag travel as plain varints. A value up to 127 takes one byte, while
        /// any negative value takes ten.
        /// </summary>
        private int _flag = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"flag", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        private int _object_flag = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"object_flag", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int object_flag
        {
            get { return _object_flag; }
            set { _object_flag = value; }
        }

        /// <summary>
        /// objectId keeps its camel-case wire name through the Name property. The binary encoding
        /// uses only the number 3, so renaming the C# property would not change the bytes.
        /// </summary>
        private int _objectId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"objectId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int objectId
        {
            get { return _objectId; }
            set { _objectId = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
