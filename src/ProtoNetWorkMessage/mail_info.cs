/*
 * Describes one mail as a protobuf-net message with three text fields, two 64-bit time values, an
 * id, a read_state and a repeated list of item_data_info entries. Strings default to empty and
 * numbers to zero, and any field at its default is skipped when writing. Entries are appended into
 * the readonly items list during reading, so decoding into an existing instance adds to what the
 * list already held.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"mail_info")]
    public class mail_info : IExtensible
    {
        public mail_info() { }

        /// <summary>
        /// Strings use wire type 2, so title "Hi" becomes 0A 02 48 69: a tag, a length and the
        /// UTF-8 bytes.
        /// </summary>
        private string _title = "";
        [ProtoMember(1, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _content = "";
        [ProtoMember(2, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        private string _send_name = "";
        [ProtoMember(3, IsRequired = false, Name = @"send_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string send_name
        {
            get { return _send_name; }
            set { _send_name = value; }
        }

        /// <summary>
        /// expire_time and send_time are stored as raw longs. This class neither checks that expiry
        /// follows sending nor fixes their unit.
        /// </summary>
        private long _expire_time = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"expire_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long expire_time
        {
            get { return _expire_time; }
            set { _expire_time = value; }
        }

        private long _send_time = default(long);
        [ProtoMember(5, IsRequired = false, Name = @"send_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long send_time
        {
            get { return _send_time; }
            set { _send_time = value; }
        }

        private int _id = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _read_state = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"read_state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int read_state
        {
            get { return _read_state; }
            set { _read_state = value; }
        }

        /// <summary>
        /// In repeated field 8, each entry is written as its own field-8 item in list order, and an
        /// empty list adds no bytes.
        /// </summary>
        private readonly List<item_data_info> _items = new List<item_data_info>();
        [ProtoMember(8, Name = @"items", DataFormat = DataFormat.Default)]
        public List<item_data_info> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
