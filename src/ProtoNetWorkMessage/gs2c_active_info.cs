/*
 * active_info describes one entry with a required id and optional start_time and end_time.
 * gs2c_active_info sends a required type together with a list of these entries under tag 2. The
 * time fields default to 0: a 0 is not written and a missing tag reads as 0. A receiver therefore
 * cannot tell an absent time from one set to 0.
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
    [Serializable, ProtoContract(Name = @"active_info")]
    public partial class active_info : global::ProtoBuf.IExtensible
    {
        public active_info() { }

        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// DefaultValue(default(int)) is 0, which matches the field's implicit starting value. Keep
        /// the two in step if either one changes, and the same applies to end_time.
        /// </summary>
        private int _start_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        private int _end_time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoBuf.ProtoContract(Name = @"gs2c_active_info")]
    public partial class gs2c_active_info : ProtoBuf.IExtensible
    {
        public gs2c_active_info() { }
        /// <summary>
        /// The list is never null. Decoding appends each tag-2 entry in wire order, and the list
        /// stays empty when the sender includes no entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<active_info> _ids = new global::System.Collections.Generic.List<active_info>();
        [ProtoBuf.ProtoMember(2, Name = @"ids", DataFormat = ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<active_info> ids
        {
            get { return _ids; }
        }

        /// <summary>
        /// Uses tag 1 even though it is declared after ids. It is required, so it is written even
        /// when 0.
        /// </summary>
        private int _type;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
