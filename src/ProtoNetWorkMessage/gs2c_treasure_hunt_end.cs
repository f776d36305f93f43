/*
 * Protocol Buffers contract with an int ret, a repeated list of lucky_turntable_item records and
 * an int score as fields 1 to 3.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_treasure_hunt_end")]
    public class gs2c_treasure_hunt_end : IExtensible
    {
        public gs2c_treasure_hunt_end() { }

        /// <summary>
        /// ret = 0 adds nothing to the encoded message.
        /// </summary>
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// By field number these entries sit between the two ints; protobuf-net writes fields in
        /// ascending order, but a reader accepts them in any order.
        /// </summary>
        private readonly List<lucky_turntable_item> _items = new List<lucky_turntable_item>();
        [ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
        public List<lucky_turntable_item> items
        {
            get { return _items; }
        }

        /// <summary>
        /// Tag byte 0x18; a score of 0 is omitted like ret.
        /// </summary>
        private int _score = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
