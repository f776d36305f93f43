/*
 * Wraps one integer guide id as protobuf field 1 for protobuf-net, with the extension object
 * preserving any fields this class does not declare.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_new_handler_guide")]
    public class c2gs_new_handler_guide : IExtensible
    {
        public c2gs_new_handler_guide() { }

        private int _guide_id = default(int);
        /// <summary>
        /// An id of 0 is treated as the default and not written, so 0 cannot be sent as a distinct
        /// value.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"guide_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int guide_id
        {
            get { return _guide_id; }
            set { _guide_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
