/*
 * Gathers fifteen protobuf-net fields: two strings, twelve 32-bit varint integers and one repeated
 * winer_player list. Tags run 1 through 15 in declaration order, with the list at tag 14 between
 * the time fields and devote_num. Every scalar is optional with a declared default. Empty strings
 * and zero integers are omitted on write and restored as those defaults on read, so a receiver
 * cannot tell a sent default from a missing field.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_shabake_war_host")]
    public class gs2c_shabake_war_host : IExtensible
    {
        public gs2c_shabake_war_host() { }

        /// <summary>
        /// Starts as an empty string rather than null, matching its DefaultValue. An unset name is
        /// therefore not written and decodes back to an empty string.
        /// </summary>
        private string _host_player_name = "";
        [ProtoMember(1, IsRequired = false, Name = @"host_player_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string host_player_name
        {
            get { return _host_player_name; }
            set { _host_player_name = value; }
        }

        /// <summary>
        /// Same rule as the player name: an empty league name is omitted from the payload.
        /// </summary>
        private string _host_league_name = "";
        [ProtoMember(2, IsRequired = false, Name = @"host_league_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string host_league_name
        {
            get { return _host_league_name; }
            set { _host_league_name = value; }
        }

        /// <summary>
        /// Plain int at tag 3. A position of 0 cannot be distinguished from one that was never
        /// sent.
        /// </summary>
        private int _self_position = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"self_position", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int self_position
        {
            get { return _self_position; }
            set { _self_position = value; }
        }

        private int _host_player_award = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"host_player_award", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int host_player_award
        {
            get { return _host_player_award; }
            set { _host_player_award = value; }
        }

        /// <summary>
        /// winer_award and loser_award, like the other award fields, default to 0 and are absent
        /// from the payload when zero.
        /// </summary>
        private int _winer_award = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"winer_award", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int winer_award
        {
            get { return _winer_award; }
            set { _winer_award = value; }
        }

        private int _loser_award = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"loser_award", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int loser_award
        {
            get { return _loser_award; }
            set { _loser_award = value; }
        }

        private int _host_league_daily_award = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"host_league_daily_award", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int host_league_daily_award
        {
            get { return _host_league_daily_award; }
            set { _host_league_daily_award = value; }
        }

        /// <summary>
        /// apply_state and activity_state travel as raw integers. The contract itself assigns no
        /// meaning to particular numbers.
        /// </summary>
        private int _apply_state = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"apply_state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int apply_state
        {
            get { return _apply_state; }
            set { _apply_state = value; }
        }

        private int _activity_state = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"activity_state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int activity_state
        {
            get { return _activity_state; }
            set { _activity_state = value; }
        }

        private int _war_round = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"war_round", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int war_round
        {
            get { return _war_round; }
            set { _war_round = value; }
        }

        /// <summary>
        /// These time fields are 32-bit ints, so any value they carry must fit in Int32. Values of
        /// 0 are left off the wire.
        /// </summary>
        private int _end_apply_time = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"end_apply_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int end_apply_time
        {
            get { return _end_apply_time; }
            set { _end_apply_time = value; }
        }

        private int _shabake_begin_time = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"shabake_begin_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int shabake_begin_time
        {
            get { return _shabake_begin_time; }
            set { _shabake_begin_time = value; }
        }

        private int _shabake_end_time = default(int);
        [ProtoMember(13, IsRequired = false, Name = @"shabake_end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int shabake_end_time
        {
            get { return _shabake_end_time; }
            set { _shabake_end_time = value; }
        }

        /// <summary>
        /// Readonly list at tag 14 with no setter. Decoding appends winer_player entries, and an
        /// instance reused for a second decode accumulates both sets.
        /// </summary>
        private readonly List<winer_player> _winer_players = new List<winer_player>();
        [ProtoMember(14, Name = @"winer_players", DataFormat = DataFormat.Default)]
        public List<winer_player> winer_players
        {
            get { return _winer_players; }
        }

        /// <summary>
        /// Tag 15 follows the list. Fields are matched by tag, not by position, so the list sitting
        /// in the middle does not affect how devote_num is read.
        /// </summary>
        private int _devote_num = default(int);
        [ProtoMember(15, IsRequired = false, Name = @"devote_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int devote_num
        {
            get { return _devote_num; }
            set { _devote_num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
