/*
 * Describes one payment option as seven optional int fields on a protobuf-net message, numbered 1
 * to 7 and each encoded as a plain varint. The class only stores values; relations such as
 * real_money to game_money, or how the two award fields apply, are not computed here.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"pay_info")]
    public class pay_info : IExtensible
    {
        public pay_info() { }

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
        /// real_money and game_money are separate 32-bit ints with no conversion between them in
        /// this class, and a value of 0 is not sent.
        /// </summary>
        private int _real_money = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"real_money", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int real_money
        {
            get { return _real_money; }
            set { _real_money = value; }
        }

        private int _game_money = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"game_money", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int game_money
        {
            get { return _game_money; }
            set { _game_money = value; }
        }

        private int _first_pay_award = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"first_pay_award", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int first_pay_award
        {
            get { return _first_pay_award; }
            set { _first_pay_award = value; }
        }

        private int _extra_award = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"extra_award", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int extra_award
        {
            get { return _extra_award; }
            set { _extra_award = value; }
        }

        /// <summary>
        /// isBind is an int, not a bool. A value of 1 encodes as 38 01, because field 7 with wire
        /// type 0 gives the tag (7 &lt;&lt; 3) | 0 = 0x38.
        /// </summary>
        private int _isBind = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"isBind", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isBind
        {
            get { return _isBind; }
            set { _isBind = value; }
        }

        /// <summary>
        /// Keeps any fields from the wire whose numbers are not declared here, so re-serializing
        /// the message writes them back out.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
