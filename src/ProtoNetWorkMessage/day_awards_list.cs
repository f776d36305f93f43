/*
 * Describes one day_awards_list entry: integer id, day_number, object_type, tab and conditionDes,
 * two condition strings, and a repeated list of activity_item awards, under protobuf fields 1 to
 * 8. Scalar members are optional and omitted at 0 or "". The awards list is the only member with
 * no setter, so it is filled in place both by callers and by deserialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"day_awards_list")]
    public class day_awards_list : IExtensible
    {
        public day_awards_list() { }

        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _day_number = default(int);
        /// <summary>
        /// day_number is a plain int with no range check here; 0 is not written, so day 0 and a
        /// missing day read back the same.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"day_number", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int day_number
        {
            get { return _day_number; }
            set { _day_number = value; }
        }

        private int _object_type = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"object_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int object_type
        {
            get { return _object_type; }
            set { _object_type = value; }
        }

        private int _tab = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"tab", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int tab
        {
            get { return _tab; }
            set { _tab = value; }
        }

        private string _object_condition1 = "";
        /// <summary>
        /// Both conditions are kept as strings; no parsing of their contents happens in this class,
        /// and "" is not written.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"object_condition1", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string object_condition1
        {
            get { return _object_condition1; }
            set { _object_condition1 = value; }
        }

        private string _object_condition2 = "";
        [ProtoMember(6, IsRequired = false, Name = @"object_condition2", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string object_condition2
        {
            get { return _object_condition2; }
            set { _object_condition2 = value; }
        }

        /// <summary>
        /// Field 7 is repeated: each activity_item is written as its own length-prefixed entry
        /// tagged 7, and an empty list writes nothing. The list is created once and has no setter,
        /// so deserialization adds to this instance and callers must add items to it rather than
        /// assign a new list.
        /// </summary>
        private readonly List<activity_item> _awards = new List<activity_item>();
        [ProtoMember(7, Name = @"awards", DataFormat = DataFormat.Default)]
        public List<activity_item> awards
        {
            get { return _awards; }
        }

        private int _conditionDes = default(int);
        /// <summary>
        /// conditionDes is an int at field 8; it is written after the awards entries because fields
        /// go out in number order.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"conditionDes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int conditionDes
        {
            get { return _conditionDes; }
            set { _conditionDes = value; }
        }

        /// <summary>
        /// Holds fields with numbers not declared above so they are kept on re-serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
