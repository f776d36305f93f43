/*
 * Describes one challenge_msg entry: two strings, name and mirror_name, and two integers, win and
 * rank, under protobuf fields 1 to 4. Any member left at "" or 0 is omitted when the message is
 * written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"challenge_msg")]
    public class challenge_msg : IExtensible
    {
        public challenge_msg() { }

        private string _name = "";
        /// <summary>
        /// name and mirror_name are independent strings; nothing here ties one to the other, and
        /// either may be empty.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _mirror_name = "";
        [ProtoMember(2, IsRequired = false, Name = @"mirror_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string mirror_name
        {
            get { return _mirror_name; }
            set { _mirror_name = value; }
        }

        private int _win = default(int);
        /// <summary>
        /// win is a full int and not a bool, so any value can be carried; 0 is not written, and a
        /// negative value takes ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"win", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int win
        {
            get { return _win; }
            set { _win = value; }
        }

        private int _rank = default(int);
        /// <summary>
        /// rank uses field 4 (tag byte 0x20); a rank of 0 never reaches the wire and reads back as
        /// 0 from the initializer.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
