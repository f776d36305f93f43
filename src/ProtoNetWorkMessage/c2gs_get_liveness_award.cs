/*
 * Holds two messages, c2gs_get_liveness_award and gs2c_get_liveness_award. Both carry liveness_id
 * under tag 1, and the second also carries ret_code under tag 2. Every int is a required varint,
 * so each is always written. The classes do not reference each other, and liveness_id is the only
 * value they share.
 */
using System;
using ProtoBuf;

namespace ProtoNetWorkMessage
{
    namespace pb
    {
        //@@protoc_insertion_point(namespace_scope)
    }  // namespace pb

    [Serializable, ProtoContract(Name = @"c2gs_get_liveness_award")]
    public partial class c2gs_get_liveness_award : ProtoBuf.IExtensible
    {
        public c2gs_get_liveness_award() { }

        /// <summary>
        /// For example, liveness_id = 5 encodes as 0x08 0x05. A value of 0 is still sent because
        /// the field is required.
        /// </summary>
        private int _liveness_id;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"liveness_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int liveness_id
        {
            get { return _liveness_id; }
            set { _liveness_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"gs2c_get_liveness_award")]
    public partial class gs2c_get_liveness_award : ProtoBuf.IExtensible
    {
        public gs2c_get_liveness_award() { }

        private int _liveness_id;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"liveness_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int liveness_id
        {
            get { return _liveness_id; }
            set { _liveness_id = value; }
        }
        /// <summary>
        /// Encoded as a varint under tag 2 with key byte 0x10. Under TwosComplement a negative
        /// value is sign-extended to 64 bits, so it takes ten bytes on the wire.
        /// </summary>
        private int _ret_code;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ret_code", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// Fields read from the wire under unknown tags are kept here, so extra data from a newer
        /// peer is written back out with this object. The store is created only when
        /// GetExtensionObject is called with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
