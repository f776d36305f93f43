/*
 * Protobuf message describing one league entry: a 64-bit id, two strings and five integers at tags
 * 1 to 8. Integers are varints and are skipped when zero. Strings are UTF-8 with a length prefix
 * and are skipped when empty, since their default is the empty string.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"league")]
    public class league : IExtensible
    {
        public league() { }

        private long _id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Initialized to the empty string rather than null, so a fresh instance, or one decoded
        /// without tag 2, returns "" from the getter.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Carried as text, unlike the 64-bit leader_id in league_info; a value such as "Ab"
        /// encodes as key 0x22, length 0x02 and two bytes.
        /// </summary>
        private string _leader = "";
        [ProtoMember(4, IsRequired = false, Name = @"leader", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string leader
        {
            get { return _leader; }
            set { _leader = value; }
        }

        private int _camp = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        private int _limit = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"limit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limit
        {
            get { return _limit; }
            set { _limit = value; }
        }

        /// <summary>
        /// count and max_count are independent fields: nothing here keeps count at or below
        /// max_count, so any pair the sender sets is carried as is.
        /// </summary>
        private int _count = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private int _max_count = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"max_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int max_count
        {
            get { return _max_count; }
            set { _max_count = value; }
        }

        /// <summary>
        /// Unknown-field store, created on demand by the serializer.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
