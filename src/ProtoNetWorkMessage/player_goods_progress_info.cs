/*
 * Pairs a good_id with its remain_cnt as a two-field protobuf-net message. Both are optional ints
 * written as varints and omitted when zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"player_goods_progress_info")]
    public class player_goods_progress_info : IExtensible
    {
        public player_goods_progress_info() { }

        private int _good_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"good_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int good_id
        {
            get { return _good_id; }
            set { _good_id = value; }
        }

        /// <summary>
        /// remain_cnt has no lower bound here. A negative value still round-trips but takes ten
        /// bytes on the wire.
        /// </summary>
        private int _remain_cnt = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"remain_cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int remain_cnt
        {
            get { return _remain_cnt; }
            set { _remain_cnt = value; }
        }

        /// <summary>
        /// Stores unknown fields read from the wire so they are kept when the object is written
        /// again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
