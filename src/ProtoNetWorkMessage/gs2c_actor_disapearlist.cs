/*
 * Carries a list of 64-bit ids as repeated protobuf field 1, and keeps any unrecognized incoming
 * fields in the extension object so they are written back out on re-serialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_actor_disapearlist")]
    public class gs2c_actor_disapearlist : IExtensible
    {
        public gs2c_actor_disapearlist() { }

        /// <summary>
        /// The field is readonly and has no setter, so deserialization appends into this same list.
        /// An absent field leaves it empty, never null.
        /// </summary>
        private readonly List<long> _id_list = new List<long>();
        [ProtoMember(1, Name = @"id_list", DataFormat = DataFormat.TwosComplement)]
        public List<long> id_list
        {
            get { return _id_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
