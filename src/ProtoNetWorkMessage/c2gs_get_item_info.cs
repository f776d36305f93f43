/*
 * Defines the c2gs_get_item_info protobuf-net contract pairing an int channel_id on tag 1 with a
 * long item_id on tag 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_get_item_info")]
    public class c2gs_get_item_info : IExtensible
    {
        public c2gs_get_item_info() { }

        private int _channel_id = default(int);
        /// <summary>
        /// Zero is the declared default, so a channel_id of zero is not written and the receiver
        /// sees zero either way.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"channel_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int channel_id
        {
            get { return _channel_id; }
            set { _channel_id = value; }
        }

        private long _item_id = default(long);
        /// <summary>
        /// item_id is a long, so values beyond int range survive the trip. Like the other members,
        /// it is omitted when zero.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
