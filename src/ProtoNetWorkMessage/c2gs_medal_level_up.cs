/*
 * Sends a 64-bit item identifier (field 1) and an integer position (field 2) through protobuf-net,
 * keeping unknown incoming fields in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_medal_level_up")]
    public class c2gs_medal_level_up : IExtensible
    {
        public c2gs_medal_level_up() { }

        private long _item_id = default(long);
        /// <summary>
        /// Written as a varint under key 0x08; an id of 0 equals the default and is not sent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _pos = default(int);
        /// <summary>
        /// A pos of 0 is also omitted, so the receiver cannot tell an explicit 0 from a missing
        /// field.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
