/*
 * Declares a protobuf-net message of five optional fields under tags 1 to 5: a long item_id, a
 * string msg, an int pos, an int voice and a string recver_name.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_chat_private_by_name")]
    public class c2gs_chat_private_by_name : IExtensible
    {
        public c2gs_chat_private_by_name() { }

        private long _item_id = default(long);
        /// <summary>
        /// item_id is a 64-bit varint; 0 is the DefaultValue and is left out of the encoding.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private string _msg = "";
        /// <summary>
        /// msg defaults to "", and an empty or null value is not written, so the receiver sees ""
        /// in both cases.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private int _pos = default(int);
        /// <summary>
        /// pos and voice are int varints skipped when 0; a negative value such as -1 costs ten
        /// bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private int _voice = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"voice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int voice
        {
            get { return _voice; }
            set { _voice = value; }
        }

        private string _recver_name = "";
        /// <summary>
        /// recver_name follows the same empty-string rule as msg and travels as length-prefixed
        /// UTF-8; the tag number 5, not the property name, is what matches the field across the
        /// wire.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"recver_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string recver_name
        {
            get { return _recver_name; }
            set { _recver_name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
