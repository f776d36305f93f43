/*
 * pay_rank_info holds required rank, name, career, fight, level and totalAmount, plus an optional
 * isAward that defaults to -1. name is the only string, and the other fields are ints.
 * gs2c_pay_rank_info sends a list of these records under tag 1, and gs2c_pay_rank_charge sends a
 * single record under tag 1. Both wrappers encode the record the same way, so one decoding path
 * serves both.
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
    [Serializable, ProtoContract(Name = @"pay_rank_info")]
    public partial class pay_rank_info : global::ProtoBuf.IExtensible
    {
        public pay_rank_info() { }

        private int _rank;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// Required string sent length-prefixed with key byte 0x12.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _career;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }
        private int _fight;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// This is an int, so it holds values only up to 2,147,483,647. It is encoded as a varint
        /// under tag 6 with key byte 0x30.
        /// </summary>
        private int _totalAmount;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"totalAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totalAmount
        {
            get { return _totalAmount; }
            set { _totalAmount = value; }
        }
        /// <summary>
        /// Because the initializer and DefaultValue are both -1, -1 is never sent and a missing tag
        /// 7 reads as -1. Values of 0 and 1 are sent as 0x38 0x00 and 0x38 0x01.
        /// </summary>
        private int _isAward = -1;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"isAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(-1)]
        public int isAward
        {
            get { return _isAward; }
            set { _isAward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoBuf.ProtoContract(Name = @"gs2c_pay_rank_info")]
    public partial class gs2c_pay_rank_info : ProtoBuf.IExtensible
    {
        public gs2c_pay_rank_info() { }

        /// <summary>
        /// The list is never null. Decoding appends each tag-1 entry in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<pay_rank_info> _infos = new global::System.Collections.Generic.List<pay_rank_info>();
        [ProtoBuf.ProtoMember(1, Name = @"infos", DataFormat = ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<pay_rank_info> infos
        {
            get { return _infos; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoBuf.ProtoContract(Name = @"gs2c_pay_rank_charge")]
    public partial class gs2c_pay_rank_charge : ProtoBuf.IExtensible
    {
        public gs2c_pay_rank_charge() { }

        /// <summary>
        /// Null until assigned or decoded. It is sent as a length-prefixed pay_rank_info with key
        /// byte 0x0A.
        /// </summary>
        private pay_rank_info _info;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"info", DataFormat = ProtoBuf.DataFormat.Default)]
        public pay_rank_info info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
