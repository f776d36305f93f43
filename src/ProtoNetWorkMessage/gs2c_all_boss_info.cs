/*
 * Holds repeated boss_info messages under tag 1, each element written as its own length-prefixed
 * nested message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_all_boss_info")]
    public class gs2c_all_boss_info : IExtensible
    {
        public gs2c_all_boss_info() { }

        /// <summary>
        /// The field is readonly with no setter, so protobuf-net adds decoded items to this list.
        /// Merging a second payload into the same instance appends to the list rather than
        /// replacing it.
        /// </summary>
        private readonly List<boss_info> _boss_infos = new List<boss_info>();
        [ProtoMember(1, Name = @"boss_infos", DataFormat = DataFormat.Default)]
        public List<boss_info> boss_infos
        {
            get { return _boss_infos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
