/*
 * Pairs an int32 id on field 1 with a repeated field 2 of reward_info sub-messages, each of which
 * is written as its own length-delimited entry.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_rank_reward_info")]
    public class gs2c_rank_reward_info : IExtensible
    {
        public gs2c_rank_reward_info() { }

        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The list is created along with the object and has no setter, so protobuf-net fills it in
        /// place. Reading into an instance that already holds entries appends to them, and an empty
        /// list writes nothing.
        /// </summary>
        private readonly List<reward_info> _reward_list = new List<reward_info>();
        [ProtoMember(2, Name = @"reward_list", DataFormat = DataFormat.Default)]
        public List<reward_info> reward_list
        {
            get { return _reward_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
