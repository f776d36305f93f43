/*
 * activity_item holds an item id, count and bind value as required ints. activity_prize combines
 * id, condition, condition_des, total_limit, total_limit_des, param1 and param2 with two lists of
 * activity_item, srcItems under tag 4 and awardItems under tag 5. gs2c_activity_prize wraps a list
 * of prizes under tag 1, so one message nests three levels deep. Each list has only a getter, so
 * decoding appends to it.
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
    [Serializable, ProtoContract(Name = @"activity_item")]
    public partial class activity_item : ProtoBuf.IExtensible
    {
        public activity_item() { }

        private int _item_id;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private int _item_num;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"item_num", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }
        /// <summary>
        /// Required varint under tag 3 with key byte 0x18. It is written even when 0.
        /// </summary>
        private int _item_bind;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"item_bind", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int item_bind
        {
            get { return _item_bind; }
            set { _item_bind = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"activity_prize")]
    public partial class activity_prize : ProtoBuf.IExtensible
    {
        public activity_prize() { }
        /// <summary>
        /// Tags 4 and 5 sit between condition_des (3) and total_limit (6) on the wire even though
        /// they are declared first. Both lists hold the same type, so an item lands in srcItems or
        /// awardItems only according to the tag it arrived under.
        /// </summary>
        private readonly global::System.Collections.Generic.List<activity_item> _srcItems = new global::System.Collections.Generic.List<activity_item>();
        [ProtoBuf.ProtoMember(4, Name = @"srcItems", DataFormat = ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<activity_item> srcItems
        {
            get { return _srcItems; }
        }

        /// <summary>
        /// Each entry is a length-prefixed activity_item with key byte 0x2A. The list is empty,
        /// never null, when none is sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<activity_item> _awardItems = new global::System.Collections.Generic.List<activity_item>();
        [ProtoBuf.ProtoMember(5, Name = @"awardItems", DataFormat = ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<activity_item> awardItems
        {
            get { return _awardItems; }
        }

        private int _id;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _condition;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"condition", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int condition
        {
            get { return _condition; }
            set { _condition = value; }
        }
        /// <summary>
        /// Required string under tag 3 with key byte 0x1A.
        /// </summary>
        private string _condition_des;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"condition_des", DataFormat = ProtoBuf.DataFormat.Default)]
        public string condition_des
        {
            get { return _condition_des; }
            set { _condition_des = value; }
        }
        private int _total_limit;
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"total_limit", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int total_limit
        {
            get { return _total_limit; }
            set { _total_limit = value; }
        }
        /// <summary>
        /// total_limit_des is an int despite its suffix, unlike condition_des, which is a string.
        /// </summary>
        private int _total_limit_des;
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"total_limit_des", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int total_limit_des
        {
            get { return _total_limit_des; }
            set { _total_limit_des = value; }
        }
        /// <summary>
        /// param1 and param2 are plain required ints under tags 8 and 9, with key bytes 0x40 and
        /// 0x48.
        /// </summary>
        private int _param1;
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"param1", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }
        private int _param2;
        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"param2", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"gs2c_activity_prize")]
    public partial class gs2c_activity_prize : ProtoBuf.IExtensible
    {
        public gs2c_activity_prize() { }

        /// <summary>
        /// Each decoded prize is appended in wire order. A prize's own srcItems and awardItems are
        /// filled while that prize's length-prefixed block is read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<activity_prize> _prize = new global::System.Collections.Generic.List<activity_prize>();
        [ProtoBuf.ProtoMember(1, Name = @"prize", DataFormat = ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<activity_prize> prize
        {
            get { return _prize; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}
