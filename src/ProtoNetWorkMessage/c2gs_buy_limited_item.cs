/*
 * Declares a protobuf-net message pairing an int good_id under tag 1 with an int count under tag
 * 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_buy_limited_item")]
    public class c2gs_buy_limited_item : IExtensible
    {
        public c2gs_buy_limited_item() { }

        private int _good_id = default(int);
        /// <summary>
        /// good_id 0 matches the DefaultValue and is not written, leaving the receiver with its own
        /// 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"good_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int good_id
        {
            get { return _good_id; }
            set { _good_id = value; }
        }

        private int _count = default(int);
        /// <summary>
        /// count follows the same rule, so a message with count 0 decodes identically to one that
        /// never set count; a negative count becomes a ten-byte varint.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
