/*
 * Declares four protobuf-net message contracts: two are plain sets of required integers, and two
 * mix required fields with optional ones whose declared defaults decide whether a value is
 * written. Each class only maps properties to field numbers and keeps an extension holder so
 * fields it does not declare are carried through a read and rewrite. The id list in
 * gs2c_refresh_bounty_task is getter-only and filled in place. No class here calls another or
 * shares state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = "c2gs_refresh_bounty_task")]
    [Serializable]
    public class c2gs_refresh_bounty_task : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = "refresh_type", DataFormat = DataFormat.TwosComplement)]
        public int refresh_type
        {
            get { return this._refresh_type; }
            set { this._refresh_type = value; }
        }

        private int _refresh_type;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Unlike the optional lucky_count in gs2c_init_task_list, this one is required, so a count of
    /// 0 is still written as 10 00, while a bounty_task_daily_limit of 0 is omitted entirely.
    /// </summary>
    [ProtoContract(Name = "gs2c_refresh_bounty_task")]
    [Serializable]
    public class gs2c_refresh_bounty_task : IExtensible
    {
        /// <summary>
        /// Getter-only and unpacked like the other id lists: each id is appended to the
        /// initializer's list and written with its own 08 tag, so two ids cost at least four bytes.
        /// </summary>
        [ProtoMember(1, Name = "can_accepted_list", DataFormat = DataFormat.TwosComplement)]
        public List<int> can_accepted_list
        {
            get { return this._can_accepted_list; }
        }

        [ProtoMember(2, IsRequired = true, Name = "lucky_count", DataFormat = DataFormat.TwosComplement)]
        public int lucky_count
        {
            get { return this._lucky_count; }
            set { this._lucky_count = value; }
        }

        /// <summary>
        /// Required, so result is sent even at 0 and the reader can rely on it being present.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = "bounty_task_daily_limit", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int bounty_task_daily_limit
        {
            get { return this._bounty_task_daily_limit; }
            set { this._bounty_task_daily_limit = value; }
        }
        
        private readonly List<int> _can_accepted_list = new List<int>();
        private int _lucky_count;
        private int _result;
        private int _bounty_task_daily_limit = 0;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// cancel_id defaults to -1 in both its attribute and its field, so -1 is never written and an
    /// absent field reads back as -1; any other negative value still costs ten bytes under
    /// TwosComplement.
    /// </summary>
    [ProtoContract(Name = "gs2c_refresh_league_task")]
    [Serializable]
    public class gs2c_refresh_league_task : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = "task_id", DataFormat = DataFormat.TwosComplement)]
        public int task_id
        {
            get { return this._task_id; }
            set { this._task_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "daily_limit", DataFormat = DataFormat.TwosComplement)]
        public int daily_limit
        {
            get { return this._daily_limit; }
            set { this._daily_limit = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = "cancel_id", DataFormat = DataFormat.TwosComplement), DefaultValue(-1)]
        public int cancel_id
        {
            get { return this._cancel_id; }
            set { this._cancel_id = value; }
        }

        private int _task_id;
        private int _daily_limit;
        /// <summary>
        /// Has to match DefaultValue(-1): if this started at 0, a sender's -1 would be skipped and
        /// the reader would be left with 0.
        /// </summary>
        private int _cancel_id = -1;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Five required fields, so every message carries all of them; npc_id alone is a 64-bit varint,
    /// the rest are 32-bit varints, each using one byte for values 0 to 127.
    /// </summary>
    [ProtoContract(Name = "c2gs_offer_item_task")]
    [Serializable]
    public class c2gs_offer_item_task : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = "task_id", DataFormat = DataFormat.TwosComplement)]
        public int task_id
        {
            get { return this._task_id; }
            set { this._task_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
            get { return this._item_id; }
            set { this._item_id = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "bag_index", DataFormat = DataFormat.TwosComplement)]
        public int bag_index
        {
            get { return this._bag_index; }
            set { this._bag_index = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = "item_num", DataFormat = DataFormat.TwosComplement)]
        public int item_num
        {
            get { return this._item_num; }
            set { this._item_num = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = "npc_id", DataFormat = DataFormat.TwosComplement)]
        public long npc_id
        {
            get { return this._npc_id; }
            set { this._npc_id = value; }
        }

        private int _task_id;
        private int _item_id;
        private int _bag_index;
        private int _item_num;
        private long _npc_id;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
