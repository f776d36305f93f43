/*
 * Carries one member record as a protobuf message through protobuf-net: eight optional scalar
 * fields keyed by numbers 1 to 8, plus an extension store for fields this class does not declare.
 * Each property only reads or writes its backing field, so any checks on the values are left to
 * whoever builds or reads the message. When writing, any value equal to its DefaultValue is
 * skipped. When reading, absent fields keep their initializers.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"league_member")]
    public class league_member : IExtensible
    {
        /// <summary>
        /// protobuf-net creates the object through this parameterless constructor before it reads
        /// any fields in.
        /// </summary>
        public league_member() { }

        /// <summary>
        /// Field 1 is a plain varint, so id 5 goes out as bytes 08 05. A negative id takes ten
        /// bytes because TwosComplement does not zigzag-encode.
        /// </summary>
        private long _id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The initializer matches the DefaultValue of "", so an empty name is not written and a
        /// missing one reads back as empty rather than null.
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

        private int _career = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"career", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }

        private int _fight = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"fight", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }

        private int _role = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"role", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int role
        {
            get { return _role; }
            set { _role = value; }
        }

        private int _total_devote = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"total_devote", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int total_devote
        {
            get { return _total_devote; }
            set { _total_devote = value; }
        }

        /// <summary>
        /// online is an int, not a bool. Zero is the default and is left off the wire, so only
        /// nonzero values cost bytes.
        /// </summary>
        private int _online = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"online", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int online
        {
            get { return _online; }
            set { _online = value; }
        }

        /// <summary>
        /// Holds fields whose numbers this class does not declare, so they survive a read and a
        /// re-write. GetExtensionObject creates the store only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
