/*
 * Carries two required ints, id under tag 1 and order under tag 2, both as varints. The receiver
 * therefore gets both values even when either is 0.
 */
using System;
using ProtoBuf;

namespace ProtoNetWorkMessage
{
    namespace pb
    {
        //@@protoc_insertion_point(namespace_scope)
    }  // namespace pb
    [Serializable, ProtoContract(Name = @"c2gs_get_active_award")]
    public partial class c2gs_get_active_award : ProtoBuf.IExtensible
    {
        public c2gs_get_active_award() { }

        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Tag 2, like tag 1 on id, is fixed by the wire contract. Renumbering either one breaks
        /// decoding for any peer that uses the old numbers.
        /// </summary>
        private int _order;
        [ProtoMember(2, IsRequired = true, Name = @"order", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
