/*
 * daily_goal_info has required goal_id and done_cnt and optional goal_cnt and liveness, both
 * defaulting to 0. gs2c_all_daily_goal_info sends a list of these records under tag 1, and
 * gs2c_daily_goal_info_update sends a single record under tag 1. Because both wrappers use the
 * same type, a record decodes the same way in either message. Merging an update into a list held
 * elsewhere is not done by these classes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using ProtoNetWorkMessage;

namespace ProtoNetWorkMessage
{
    namespace pb
    {
        //@@protoc_insertion_point(namespace_scope)
    }  // namespace pb

    [Serializable, ProtoContract(Name = @"daily_goal_info")]
    public partial class daily_goal_info : ProtoBuf.IExtensible
    {
        public daily_goal_info() { }

        private int _goal_id;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"goal_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int goal_id
        {
            get { return _goal_id; }
            set { _goal_id = value; }
        }
        private int _done_cnt;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"done_cnt", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int done_cnt
        {
            get { return _done_cnt; }
            set { _done_cnt = value; }
        }
        /// <summary>
        /// The explicit default(int) initializer matches DefaultValue, so 0 is not written and a
        /// missing tag 3 reads as 0. As a result, a goal_cnt of 0 and an omitted goal_cnt look the
        /// same.
        /// </summary>
        private int _goal_cnt = default(int);
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"goal_cnt", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int goal_cnt
        {
            get { return _goal_cnt; }
            set { _goal_cnt = value; }
        }
        /// <summary>
        /// Follows the same rule under tag 4: liveness 0 is never sent and reads back as 0.
        /// </summary>
        private int _liveness = default(int);
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"liveness", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
        public int liveness
        {
            get { return _liveness; }
            set { _liveness = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"gs2c_all_daily_goal_info")]
    public partial class gs2c_all_daily_goal_info : ProtoBuf.IExtensible
    {
        public gs2c_all_daily_goal_info() { }

        /// <summary>
        /// The list is never null. Each decoded tag-1 entry appends one daily_goal_info.
        /// </summary>
        private readonly global::System.Collections.Generic.List<daily_goal_info> _goal_infos = new global::System.Collections.Generic.List<daily_goal_info>();
        [ProtoBuf.ProtoMember(1, Name = @"goal_infos", DataFormat = ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<daily_goal_info> goal_infos
        {
            get { return _goal_infos; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"gs2c_daily_goal_info_update")]
    public partial class gs2c_daily_goal_info_update : global::ProtoBuf.IExtensible
    {
        public gs2c_daily_goal_info_update() { }

        /// <summary>
        /// Embedded as a length-prefixed sub-message with key byte 0x0A. It is null after
        /// construction until it is assigned or decoded.
        /// </summary>
        private daily_goal_info _goal_info;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"goal_info", DataFormat = ProtoBuf.DataFormat.Default)]
        public daily_goal_info goal_info
        {
            get { return _goal_info; }
            set { _goal_info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
