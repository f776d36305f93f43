/*
 * A protobuf-net message with three 32-bit counters on tags 1 to 3: challenges, my_rank and
 * buy_challenges. It also has two repeated lists: challenge_player entries on tag 4 and
 * challenge_msg entries on tag 5. Scalars at zero and empty lists are left out of the encoding.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_open_arena")]
    public class gs2c_open_arena : IExtensible
    {
        public gs2c_open_arena() { }

        private int _challenges = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"challenges", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int challenges
        {
            get { return _challenges; }
            set { _challenges = value; }
        }

        /// <summary>
        /// A my_rank of zero is not sent. A decoded zero may therefore mean either a zero rank or
        /// an omitted field.
        /// </summary>
        private int _my_rank = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"my_rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int my_rank
        {
            get { return _my_rank; }
            set { _my_rank = value; }
        }

        private int _buy_challenges = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"buy_challenges", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buy_challenges
        {
            get { return _buy_challenges; }
            set { _buy_challenges = value; }
        }

        /// <summary>
        /// Elements of players keep their wire order on decode. Like msg below, this list can only
        /// be changed in place, since it is readonly and has no setter.
        /// </summary>
        private readonly List<challenge_player> _players = new List<challenge_player>();
        [ProtoMember(4, Name = @"players", DataFormat = DataFormat.Default)]
        public List<challenge_player> players
        {
            get { return _players; }
        }

        private readonly List<challenge_msg> _msg = new List<challenge_msg>();
        [ProtoMember(5, Name = @"msg", DataFormat = DataFormat.Default)]
        public List<challenge_msg> msg
        {
            get { return _msg; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
