/*
 * Declares a protobuf-net message with two optional ints, index under tag 1 and part under tag 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_equip_item")]
    public class c2gs_equip_item : IExtensible
    {
        public c2gs_equip_item() { }

        private int _index = default(int);
        /// <summary>
        /// index 0 matches the DefaultValue and is not written, so the receiver reads 0 whether it
        /// was sent or not.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private int _part = default(int);
        /// <summary>
        /// part follows the same rule: 0 is skipped and decodes like an unset part, while a
        /// negative part costs ten bytes as a TwosComplement varint.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"part", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int part
        {
            get { return _part; }
            set { _part = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
