/*
 * Carries one 32-bit time value in protobuf-net field 1, encoded as a varint. A time of 0 matches
 * the declared default and is not serialized, so receivers read 0 whether it was sent or absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_start_arena")]
    public class gs2c_start_arena : IExtensible
    {
        public gs2c_start_arena() { }

        private int _time = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
