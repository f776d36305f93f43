/*
 * Holds x, y and z integer coordinates plus a 64-bit time as a four-field protobuf-net message,
 * with each field optional and zero by default. It uses the same field numbers 1 and 2 for x and y
 * as pos_info, but the two are separate contracts.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"pre_pos_info")]
    public class pre_pos_info : IExtensible
    {
        public pre_pos_info() { }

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

        /// <summary>
        /// z is field 3, so a reader that knows only fields 1 and 2 can skip it and still get x and
        /// y.
        /// </summary>
        private int _z = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"z", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int z
        {
            get { return _z; }
            set { _z = value; }
        }

        /// <summary>
        /// time is a long with no unit fixed here. It is written as a varint, so large positive
        /// values take up to nine bytes, and a zero time is omitted.
        /// </summary>
        private long _time = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
