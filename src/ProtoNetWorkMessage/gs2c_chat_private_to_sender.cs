/*
 * Carries a receiver name, a message text, a voice value, a position and a ret_code as a
 * protobuf-net message. Unlike gs2c_chat_private_to_recver, it carries no sender details, and
 * ret_code comes last under tag 7. All members default to zero or an empty string and are not
 * written at those values.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_chat_private_to_sender")]
    public class gs2c_chat_private_to_sender : IExtensible
    {
        public gs2c_chat_private_to_sender() { }

        /// <summary>
        /// Tag 1 is length-delimited: the UTF-8 bytes follow a varint length, so an empty name is
        /// skipped entirely.
        /// </summary>
        private string _recver_name = "";
        [ProtoMember(1, IsRequired = false, Name = @"recver_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string recver_name
        {
            get { return _recver_name; }
            set { _recver_name = value; }
        }

        private string _msg = "";
        [ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private int _voice = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"voice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int voice
        {
            get { return _voice; }
            set { _voice = value; }
        }

        /// <summary>
        /// pos_x and pos_y use tags 4 and 5 here, not the 9/10 of gs2c_chat or the 8/9 of
        /// gs2c_chat_private_to_recver.
        /// </summary>
        private float _pos_x = default(float);
        [ProtoMember(4, IsRequired = false, Name = @"pos_x", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float pos_x
        {
            get { return _pos_x; }
            set { _pos_x = value; }
        }

        private float _pos_y = default(float);
        [ProtoMember(5, IsRequired = false, Name = @"pos_y", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float pos_y
        {
            get { return _pos_y; }
            set { _pos_y = value; }
        }

        private int _pos_index = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"pos_index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos_index
        {
            get { return _pos_index; }
            set { _pos_index = value; }
        }

        /// <summary>
        /// A ret_code of 0 matches the default and is never written, so a reader sees 0 both when
        /// it was sent and when it was absent.
        /// </summary>
        private int _ret_code = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
