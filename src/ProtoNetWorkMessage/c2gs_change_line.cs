/*
 * Declares a protobuf-net message carrying one optional int, line_id, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_change_line")]
    public class c2gs_change_line : IExtensible
    {
        public c2gs_change_line() { }

        private int _line_id = default(int);
        /// <summary>
        /// line_id 0 equals the DefaultValue and is not written, so 0 and unset decode the same;
        /// negative values take ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"line_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int line_id
        {
            get { return _line_id; }
            set { _line_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
