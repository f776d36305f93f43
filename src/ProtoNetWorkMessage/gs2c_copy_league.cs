/*
 * Holds a nested league_copy_info plus two integers, fund and end_time, in one protobuf-net
 * message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_copy_league")]
    public class gs2c_copy_league : IExtensible
    {
        public gs2c_copy_league() { }

        /// <summary>
        /// A nested message under tag 1; it stays null when the field is absent, so readers must
        /// check for null before use.
        /// </summary>
        private league_copy_info _copy = null;
        [ProtoMember(1, IsRequired = false, Name = @"copy", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public league_copy_info copy
        {
            get { return _copy; }
            set { _copy = value; }
        }

        /// <summary>
        /// A fund of 0 equals the default and is not written.
        /// </summary>
        private int _fund = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"fund", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fund
        {
            get { return _fund; }
            set { _fund = value; }
        }

        /// <summary>
        /// A 32-bit int sent as a varint under tag 3; a negative value costs ten bytes under
        /// TwosComplement.
        /// </summary>
        private int _end_time = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
