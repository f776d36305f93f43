/*
 * Describes a private chat message with the sender's vip, id, name, career and level, plus the
 * text, a voice value and a position. The members match those of gs2c_chat without channel_id.
 * Here the tags are renumbered from 1, and sender_name and vip swap places, so neither contract
 * can decode the other's bytes. Zero and empty-string values equal the defaults and are not sent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_chat_private_to_recver")]
    public class gs2c_chat_private_to_recver : IExtensible
    {
        public gs2c_chat_private_to_recver() { }

        private int _vip = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

        /// <summary>
        /// Tag 2 is a 64-bit varint; an id of 0 decodes the same as a missing sender.
        /// </summary>
        private long _sender_id = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"sender_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long sender_id
        {
            get { return _sender_id; }
            set { _sender_id = value; }
        }

        /// <summary>
        /// This is tag 3 here but tag 2 in gs2c_chat, so copying between the two types must go by
        /// property, not by raw bytes.
        /// </summary>
        private string _sender_name = "";
        [ProtoMember(3, IsRequired = false, Name = @"sender_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string sender_name
        {
            get { return _sender_name; }
            set { _sender_name = value; }
        }

        private int _career = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"career", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }

        private int _level = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private string _msg = "";
        [ProtoMember(6, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private int _voice = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"voice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int voice
        {
            get { return _voice; }
            set { _voice = value; }
        }

        /// <summary>
        /// Tag 8 is fixed 32-bit: the key byte 45 is followed by four bytes, so 1.5f is sent as
        /// five bytes in total.
        /// </summary>
        private float _pos_x = default(float);
        [ProtoMember(8, IsRequired = false, Name = @"pos_x", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float pos_x
        {
            get { return _pos_x; }
            set { _pos_x = value; }
        }

        private float _pos_y = default(float);
        [ProtoMember(9, IsRequired = false, Name = @"pos_y", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float pos_y
        {
            get { return _pos_y; }
            set { _pos_y = value; }
        }

        /// <summary>
        /// This is the highest declared tag, 10; a reader that meets a higher tag keeps that field
        /// in the extension store instead of dropping it.
        /// </summary>
        private int _pos_index = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"pos_index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos_index
        {
            get { return _pos_index; }
            set { _pos_index = value; }
        }

        /// <summary>
        /// Created on first need and reached only through the explicit IExtensible implementation.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
