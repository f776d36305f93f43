/*
 * Protocol Buffers contract of nine optional int fields numbered 1 to 9. Four of the fields 1 to 5
 * (pass_layer, remain_cnt, promote, bought_cd_cnt) have team-named counterparts at 6 to 9, and
 * cur_layer has no team form. Every field is a TwosComplement varint with default 0, so only
 * non-zero values reach the wire.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_tower_info")]
    public class gs2c_tower_info : IExtensible
    {
        public gs2c_tower_info() { }

        /// <summary>
        /// Tag byte 0x08, so pass_layer = 12 encodes as 08 0C.
        /// </summary>
        private int _pass_layer = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"pass_layer", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pass_layer
        {
            get { return _pass_layer; }
            set { _pass_layer = value; }
        }

        /// <summary>
        /// cur_layer has no team counterpart; a zero value is omitted like the rest.
        /// </summary>
        private int _cur_layer = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"cur_layer", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cur_layer
        {
            get { return _cur_layer; }
            set { _cur_layer = value; }
        }

        /// <summary>
        /// Negative counts take ten bytes because the int is sign-extended to 64 bits before varint
        /// encoding.
        /// </summary>
        private int _remain_cnt = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"remain_cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int remain_cnt
        {
            get { return _remain_cnt; }
            set { _remain_cnt = value; }
        }

        private int _promote = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"promote", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int promote
        {
            get { return _promote; }
            set { _promote = value; }
        }

        private int _bought_cd_cnt = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"bought_cd_cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bought_cd_cnt
        {
            get { return _bought_cd_cnt; }
            set { _bought_cd_cnt = value; }
        }

        /// <summary>
        /// The peer matches on field numbers 6 to 9, not on the property names; renumbering any of
        /// them breaks decoding against the other side.
        /// </summary>
        private int _pass_team_layer = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"pass_team_layer", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pass_team_layer
        {
            get { return _pass_team_layer; }
            set { _pass_team_layer = value; }
        }

        private int _team_remain_cnt = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"team_remain_cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int team_remain_cnt
        {
            get { return _team_remain_cnt; }
            set { _team_remain_cnt = value; }
        }

        private int _promote_team = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"promote_team", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int promote_team
        {
            get { return _promote_team; }
            set { _promote_team = value; }
        }

        /// <summary>
        /// This is the highest field number here, with tag byte 0x48; a new field needs a number
        /// not yet used, such as 10.
        /// </summary>
        private int _team_bought_cd_cnt = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"team_bought_cd_cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int team_bought_cd_cnt
        {
            get { return _team_bought_cd_cnt; }
            set { _team_bought_cd_cnt = value; }
        }

        /// <summary>
        /// Stores any fields beyond 1 to 9 read from the wire so they are written back on
        /// re-serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
