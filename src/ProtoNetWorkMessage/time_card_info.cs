/*
 * Protobuf-net contract for a two-field message, an int type under tag 1 and an int left_day under
 * tag 2, both optional plain varints.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"time_card_info")]
    public class time_card_info : IExtensible
    {
        public time_card_info() { }

        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _left_day = default(int);
        /// <summary>
        /// left_day = 30 encodes as 10 1E. A value of 0 is not written, and a message without tag 2
        /// also decodes to 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"left_day", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int left_day
        {
            get { return _left_day; }
            set { _left_day = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Stores fields with unknown tags so that re-encoding keeps them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
