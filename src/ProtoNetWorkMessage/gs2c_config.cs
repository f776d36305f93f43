/*
 * Bundles several lists of award, purchase, box and progress entries, together with
 * open_server_time and kilo_tower_layer, into one protobuf-net message. The lists are repeated
 * fields: each element is written as its own length-delimited entry under the list's tag. An empty
 * list writes nothing. The element types are other contracts; this class only sets how their lists
 * are wired.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_config")]
    public class gs2c_config : IExtensible
    {
        public gs2c_config() { }

        /// <summary>
        /// Read-only and created up front, so it is never null. protobuf-net fills it by calling
        /// Add on this same instance, so decoding into an object that already holds items appends
        /// to them rather than replacing them.
        /// </summary>
        private readonly List<day_awards_list> _day_awards = new List<day_awards_list>();
        /// <summary>
        /// Repeated members take no IsRequired or DefaultValue; with DataFormat.Default each
        /// element is encoded as a nested message.
        /// </summary>
        [ProtoMember(1, Name = @"day_awards", DataFormat = DataFormat.Default)]
        public List<day_awards_list> day_awards
        {
            get { return _day_awards; }
        }

        private readonly List<buy_list_info> _buy_list = new List<buy_list_info>();
        [ProtoMember(2, Name = @"buy_list", DataFormat = DataFormat.Default)]
        public List<buy_list_info> buy_list
        {
            get { return _buy_list; }
        }

        private readonly List<box_awards_info> _box_awards = new List<box_awards_info>();
        [ProtoMember(3, Name = @"box_awards", DataFormat = DataFormat.Default)]
        public List<box_awards_info> box_awards
        {
            get { return _box_awards; }
        }

        /// <summary>
        /// A signed 64-bit varint under tag 4 (key byte 20); 0 is not written.
        /// </summary>
        private long _open_server_time = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"open_server_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long open_server_time
        {
            get { return _open_server_time; }
            set { _open_server_time = value; }
        }

        private readonly List<player_obj_progress_info> _player_obj_progress = new List<player_obj_progress_info>();
        [ProtoMember(5, Name = @"player_obj_progress", DataFormat = DataFormat.Default)]
        public List<player_obj_progress_info> player_obj_progress
        {
            get { return _player_obj_progress; }
        }

        /// <summary>
        /// A 32-bit varint under tag 6 (key byte 30), sitting between list tags 5 and 7; 0 is
        /// omitted like the other scalars.
        /// </summary>
        private int _kilo_tower_layer = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"kilo_tower_layer", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int kilo_tower_layer
        {
            get { return _kilo_tower_layer; }
            set { _kilo_tower_layer = value; }
        }

        private readonly List<player_awards_info> _player_awards = new List<player_awards_info>();
        [ProtoMember(7, Name = @"player_awards", DataFormat = DataFormat.Default)]
        public List<player_awards_info> player_awards
        {
            get { return _player_awards; }
        }

        private readonly List<player_goods_progress_info> _player_goods_progress = new List<player_goods_progress_info>();
        [ProtoMember(8, Name = @"player_goods_progress", DataFormat = DataFormat.Default)]
        public List<player_goods_progress_info> player_goods_progress
        {
            get { return _player_goods_progress; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
