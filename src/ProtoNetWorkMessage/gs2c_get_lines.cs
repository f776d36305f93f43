/*
 * Protobuf message gs2c_get_lines with an int lines (tag 1) and a repeated line_info list (tag 2).
 * The two are independent fields, and nothing here ties the count to the list length.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_get_lines")]
    public class gs2c_get_lines : IExtensible
    {
        public gs2c_get_lines() { }

        private int _lines = default(int);
        /// <summary>
        /// Omitted when 0. A negative value takes ten bytes under TwosComplement encoding.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"lines", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lines
        {
            get { return _lines; }
            set { _lines = value; }
        }

        /// <summary>
        /// Read-only list that protobuf-net appends to while decoding tag 2 entries.
        /// </summary>
        private readonly List<line_info> _line_infos = new List<line_info>();
        [ProtoMember(2, Name = @"line_infos", DataFormat = DataFormat.Default)]
        public List<line_info> line_infos
        {
            get { return _line_infos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
