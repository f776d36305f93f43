/*
 * Protobuf-net contract for a message of five int fields and one string under tags 1 to 6. Each
 * field is optional, and an absent one decodes to its initializer value, 0 or the empty string.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"shabake_war_league_info")]
    public class shabake_war_league_info : IExtensible
    {
        public shabake_war_league_info() { }

        private int _count = default(int);
        /// <summary>
        /// TwosComplement is the plain varint form. The value 300 takes two bytes (AC 02), but a
        /// negative count takes ten, unlike ZigZag.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private int _max_count = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"max_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int max_count
        {
            get { return _max_count; }
            set { _max_count = value; }
        }

        private int _fight = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"fight", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }

        private int _level = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private string _name = "";
        /// <summary>
        /// Strings go as length-prefixed bytes under key 0x2A (tag 5, wire type 2). An empty name
        /// equals the default and is not written.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _item_num = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"item_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Keeps fields whose tags the contract does not know, so they survive a decode and
        /// re-encode. The store is created only when createIfMissing asks for it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
