/*
 * activity_data holds fourteen required fields under tags 1 to 14. Three of them, times, reward
 * and args, are strings, and the other eleven are ints. gs2c_activity_data wraps a list of these
 * records under tag 1. Several members with text-like names, such as name and content, are ints on
 * the wire, so they carry numbers rather than text. Because every member is required, each int is
 * written even when 0.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoNetWorkMessage
{
    namespace pb
    {
        //@@protoc_insertion_point(namespace_scope)
    }  // namespace pb

    #region message
    [Serializable, ProtoContract(Name = @"activity_data")]
    public partial class activity_data : ProtoBuf.IExtensible
    {
        public activity_data() { }

        private int _id;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// This is an int, not a string, despite its name. For example, 300 encodes as key 0x10
        /// followed by the varint bytes 0xAC 0x02.
        /// </summary>
        private int _name;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _type;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _detail_type;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"detail_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int detail_type
        {
            get { return _detail_type; }
            set { _detail_type = value; }
        }
        private int _order;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"order", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }
        private int _always_show;
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"always_show", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int always_show
        {
            get { return _always_show; }
            set { _always_show = value; }
        }
        private int _content;
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"content", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int content
        {
            get { return _content; }
            set { _content = value; }
        }
        private int _level;
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// time is an int under tag 9, while times at tag 10 is a string. The names differ by one
        /// letter, so check the tag when mapping values.
        /// </summary>
        private int _time;
        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// Sent as length-prefixed UTF-8 with key byte 0x52, which is tag 10 with wire type 2.
        /// </summary>
        private string _times;
        [ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"times", DataFormat = ProtoBuf.DataFormat.Default)]
        public string times
        {
            get { return _times; }
            set { _times = value; }
        }
        /// <summary>
        /// Sent as a length-prefixed string with key byte 0x5A (tag 11).
        /// </summary>
        private string _reward;
        [ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"reward", DataFormat = ProtoBuf.DataFormat.Default)]
        public string reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private int _details;
        [ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"details", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int details
        {
            get { return _details; }
            set { _details = value; }
        }
        /// <summary>
        /// Encoded as a varint under tag 13 with key byte 0x68.
        /// </summary>
        private int _mapId;
        [ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"mapId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }
        /// <summary>
        /// The last field, sent as a length-prefixed string with key byte 0x72 (tag 14).
        /// </summary>
        private string _args;
        [ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"args", DataFormat = ProtoBuf.DataFormat.Default)]
        public string args
        {
            get { return _args; }
            set { _args = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"gs2c_activity_data")]
    public partial class gs2c_activity_data : ProtoBuf.IExtensible
    {
        public gs2c_activity_data() { }

        /// <summary>
        /// The list is never null. Each decoded tag-1 entry appends one activity_data in wire
        /// order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<activity_data> _data = new global::System.Collections.Generic.List<activity_data>();
        [ProtoBuf.ProtoMember(1, Name = @"data", DataFormat = ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<activity_data> data
        {
            get { return _data; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}
