/*
 * Carries five int fields, id, type, score, value and use_time, as a protobuf-net message with
 * optional fields numbered 1 to 5. The class derives nothing from them, so score is not computed
 * from value or use_time here.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"score_info")]
    public class score_info : IExtensible
    {
        public score_info() { }

        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// score and value are distinct wire fields 3 and 4. Swapping their numbers would make
        /// peers read each one into the other.
        /// </summary>
        private int _score = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        private int _value = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// use_time is a 32-bit int with no unit fixed here. A value of 1000 encodes as 28 E8 07:
        /// the tag 0x28 for field 5, then a two-byte varint.
        /// </summary>
        private int _use_time = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"use_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int use_time
        {
            get { return _use_time; }
            set { _use_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
