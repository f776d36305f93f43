/*
 * Declares a protobuf-net message of optional filter values: five ints for min_lv, max_lv,
 * quality, type and detail_type, a repeated list of item data ids and an int sort_type, under tags
 * 1 to 7. Any int left at zero is not written, so a reader sees zero and absent as the same value.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_auction_search")]
    public class c2gs_auction_search : IExtensible
    {
        public c2gs_auction_search() { }

        private int _min_lv = default(int);
        /// <summary>
        /// IsRequired false with a zero DefaultValue makes protobuf-net skip the field when it
        /// equals 0; for example, min_lv 0 writes nothing and the receiver keeps its own 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"min_lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int min_lv
        {
            get { return _min_lv; }
            set { _min_lv = value; }
        }

        private int _max_lv = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"max_lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int max_lv
        {
            get { return _max_lv; }
            set { _max_lv = value; }
        }

        private int _quality = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        private int _type = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _detail_type = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"detail_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int detail_type
        {
            get { return _detail_type; }
            set { _detail_type = value; }
        }

        /// <summary>
        /// The list is readonly and has only a getter, so protobuf-net fills this same instance by
        /// appending on deserialize and callers add ids rather than assign; an empty list writes no
        /// bytes.
        /// </summary>
        private readonly List<int> _item_data_ids = new List<int>();
        /// <summary>
        /// Without IsPacked, each id is written with its own tag 6 header, and TwosComplement
        /// stores a negative id as a ten-byte varint.
        /// </summary>
        [ProtoMember(6, Name = @"item_data_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> item_data_ids
        {
            get { return _item_data_ids; }
        }

        private int _sort_type = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"sort_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sort_type
        {
            get { return _sort_type; }
            set { _sort_type = value; }
        }

        /// <summary>
        /// Holds fields whose tags this class does not declare; protobuf-net creates it on demand
        /// so those fields survive a read and rewrite.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
