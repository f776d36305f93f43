/*
 * Reply message with id under tag 1 and order under tag 2, laid out the same as
 * c2gs_get_active_award, plus ret_code under tag 3. All three are required varints, so each is
 * always written.
 */
using System;
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    namespace pb
    {
        //@@protoc_insertion_point(namespace_scope)
    }  // namespace pb
    [Serializable, ProtoContract(Name = @"gs2c_get_active_award")]
    public partial class gs2c_get_active_award : ProtoBuf.IExtensible
    {
        public gs2c_get_active_award() { }

        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _order;
        [ProtoMember(2, IsRequired = true, Name = @"order", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }
        /// <summary>
        /// Key byte 0x18. Because the field is required, a code of 0 reaches the receiver as an
        /// explicit value rather than an absent one.
        /// </summary>
        private int _ret_code;
        [ProtoMember(3, IsRequired = true, Name = @"ret_code", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
