/*
 * Holds the c2ls_login_test message: five strings and three integers, each bound to a protobuf
 * field number from 1 to 8. Every member is optional and starts at "" or 0. A member still equal
 * to that default is left off the wire, so the receiver cannot tell an unset field from one set to
 * "" or 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2ls_login_test")]
    public class c2ls_login_test : IExtensible
    {
        public c2ls_login_test() { }

        private string _account = "";
        /// <summary>
        /// The field number, not the property name or declaration order, identifies a value on the
        /// wire; renumbering any of the eight members breaks decoding with peers that keep the old
        /// numbers.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"account", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string account
        {
            get { return _account; }
            set { _account = value; }
        }

        private int _platform_id = default(int);
        /// <summary>
        /// Sent as a plain varint: platform_id 1 becomes tag byte 0x10 then 0x01, while a negative
        /// id costs ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"platform_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int platform_id
        {
            get { return _platform_id; }
            set { _platform_id = value; }
        }

        private string _sign = "";
        /// <summary>
        /// Strings go out as length-prefixed UTF-8 under wire type 2; for field 3 the tag byte is
        /// 0x1A, and an empty sign is not written at all.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"sign", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

        private string _device_imei = "";
        [ProtoMember(4, IsRequired = false, Name = @"device_imei", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string device_imei
        {
            get { return _device_imei; }
            set { _device_imei = value; }
        }

        private string _screen_size = "";
        [ProtoMember(5, IsRequired = false, Name = @"screen_size", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string screen_size
        {
            get { return _screen_size; }
            set { _screen_size = value; }
        }

        private int _channel_id = default(int);
        /// <summary>
        /// channel_id is a separate varint from platform_id; the code here sets no link between the
        /// two.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"channel_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int channel_id
        {
            get { return _channel_id; }
            set { _channel_id = value; }
        }

        private string _app_id = "";
        [ProtoMember(7, IsRequired = false, Name = @"app_id", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string app_id
        {
            get { return _app_id; }
            set { _app_id = value; }
        }

        private string _sdk = "";
        [ProtoMember(8, IsRequired = false, Name = @"sdk", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string sdk
        {
            get { return _sdk; }
            set { _sdk = value; }
        }

        /// <summary>
        /// Stores any fields that arrive with numbers not declared above, so they survive when the
        /// object is serialized again. The helper creates this storage only when it is still null
        /// and createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
