/*
 * Declares a protobuf-net message with an int voice under tag 1, a string msg under tag 2 and an
 * int channel_id under tag 3, all optional.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_chat")]
    public class c2gs_chat : IExtensible
    {
        public c2gs_chat() { }

        private int _voice = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"voice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int voice
        {
            get { return _voice; }
            set { _voice = value; }
        }

        private string _msg = "";
        /// <summary>
        /// msg starts as "", which matches DefaultValue and is skipped; protobuf-net also skips a
        /// null string, so an empty or null msg both decode as "", and any other text travels as
        /// length-prefixed UTF-8.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private int _channel_id = default(int);
        /// <summary>
        /// Like voice, channel_id is not sent when 0, so a zero channel cannot be told apart from
        /// an unset one.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"channel_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int channel_id
        {
            get { return _channel_id; }
            set { _channel_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
