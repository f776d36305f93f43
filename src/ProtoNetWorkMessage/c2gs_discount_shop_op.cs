/*
 * Defines a one-field message whose int, type, is encoded by protobuf-net as a varint under wire
 * tag 1. Fields with tags this class does not know are kept in the extension store, so they
 * survive a read followed by a re-write.
 */
using System;
using ProtoBuf;

namespace ProtoNetWorkMessage
{
    namespace pb
    {
        //@@protoc_insertion_point(namespace_scope)
    }  // namespace pb

    [Serializable, ProtoContract(Name = @"c2gs_discount_shop_op")]
    public partial class c2gs_discount_shop_op : global::ProtoBuf.IExtensible
    {
        public c2gs_discount_shop_op() { }

        /// <summary>
        /// The member is marked required, so it is written even when 0. For example, type = 3 goes
        /// out as key byte 0x08 followed by 0x03.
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
