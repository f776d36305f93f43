/*
 * Holds an object_flag and an objectId as optional int32 fields 1 and 2 under protobuf-net, and
 * each is left out of the output when it is zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_receive_awards_yes")]
    public class gs2c_receive_awards_yes : IExtensible
    {
        public gs2c_receive_awards_yes() { }

        private int _object_flag = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"object_flag", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int object_flag
        {
            get { return _object_flag; }
            set { _object_flag = value; }
        }

        /// <summary>
        /// The Name value changes only the schema text, not the bytes; field number 2 is what binds
        /// objectId on the wire, so renaming the property leaves the encoding unchanged.
        /// </summary>
        private int _objectId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"objectId", DataFormat = DataFormat.TwosComplement)]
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
