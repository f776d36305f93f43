/*
 * Defines the c2gs_get_sign_in_award protobuf-net contract with a single int order on tag 1 and an
 * extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_get_sign_in_award")]
    public class c2gs_get_sign_in_award : IExtensible
    {
        public c2gs_get_sign_in_award() { }

        private int _order = default(int);
        /// <summary>
        /// order is omitted from the payload when it is zero, because zero is its declared default,
        /// so the receiver gets zero back either way.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"order", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
