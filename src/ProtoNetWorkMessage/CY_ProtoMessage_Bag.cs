/*
 * Defines protobuf-net contracts for bag, warehouse, selling, sorting, slot-swapping,
 * grid-opening, money and quick-slot messages. Each class is a plain data holder that the
 * serializer fills or reads by field tag. Every scalar is marked IsRequired, so it is written even
 * when it holds zero. Every scalar also uses TwosComplement, so a negative int becomes a ten-byte
 * varint. Each class keeps a private IExtension slot, so fields it does not declare survive a read
 * and are written back out. sell_item_info appears here only as the element type of
 * c2gs_bag_sell_items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// Protobuf encodes only tag numbers, so the Name given to ProtoContract matters for schema
    /// generation or matching, not for the bytes on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_warehouse_to_bag")]
    public class c2gs_warehouse_to_bag : IExtensible
    {

        /// <summary>
        /// Backing field that defaults to 0. Because the member is required, an unset index is
        /// still sent as 0 rather than omitted.
        /// </summary>
        private int _index;
        /// <summary>
        /// Tag 1 identifies this field on the wire. Renaming the property is harmless, but changing
        /// the tag breaks every peer that still uses the old number.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Stores fields met during deserialization that this class does not declare. It stays null
        /// until protobuf-net asks for it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the hook stays off the public surface.
        /// Extensible.GetExtensionObject allocates the store through the ref only when asked to
        /// create it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries three required ints at tags 1, 2 and 3, so a default instance still encodes all
    /// three as zeros.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_use_item")]
    public class c2gs_use_item : IExtensible
    {

        private int _index;
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private int _type;
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Because num is an int, counts above 2,147,483,647 cannot be carried, and a negative
        /// count costs ten bytes under TwosComplement.
        /// </summary>
        private int _num;
        [ProtoMember(3, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// item_id is 64-bit, while the requests in this file address items by an int slot index, so
    /// the two values are not interchangeable.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_item_lucky")]
    public class gs2c_item_lucky : IExtensible
    {
        /// <summary>
        /// A long under TwosComplement takes one varint byte per 7 bits. For example, 1,000,000
        /// lies between 2^14 and 2^21, so it needs 3 bytes.
        /// </summary>
        private long _item_id;
        [ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private int _lucky;
        [ProtoMember(2, IsRequired = true, Name = @"lucky", DataFormat = DataFormat.TwosComplement)]
        public int lucky
        {
            get { return _lucky; }
            set { _lucky = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Puts type at tag 1 and index at tag 2, the reverse of c2gs_use_item, where index is tag 1.
    /// Decoding one message as the other would silently swap the values.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_luturntablehouse_to_bag")]
    public class c2gs_luturntablehouse_to_bag : IExtensible
    {

        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _index;
        [ProtoMember(2, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same tag layout as c2gs_luturntablehouse_to_bag, so the bytes alone cannot tell the
    /// two apart. The receiver must know the message type from elsewhere.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_treasurehunthouse_to_bag")]
    public class c2gs_treasurehunthouse_to_bag : IExtensible
    {

        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _index;
        [ProtoMember(2, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Element message for a sell request: one slot index and a quantity, both required.
    /// </summary>
    [Serializable, ProtoContract(Name = @"sell_item_info")]
    public class sell_item_info : IExtensible
    {

        private int _index;
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private int _num;
        [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"c2gs_bag_sell_items")]
    public class c2gs_bag_sell_items : IExtensible
    {
        /// <summary>
        /// The list is read-only and created eagerly, so the getter never returns null. With no
        /// setter to call, protobuf-net adds decoded entries to this same instance.
        /// </summary>
        private readonly List<sell_item_info> _sell_infos = new List<sell_item_info>();
        /// <summary>
        /// Not packed and not required. Each entry is written as its own length-delimited tag-1
        /// record, and an empty list writes nothing. Merging into an instance that already holds
        /// entries appends to them rather than replacing them.
        /// </summary>
        [ProtoMember(1, Name = @"sell_infos", DataFormat = DataFormat.Default)]
        public List<sell_item_info> sell_infos
        {
            get { return _sell_infos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only a required int result, so a zero result is still transmitted.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_bag_sell_items")]
    public class gs2c_bag_sell_items : IExtensible
    {

        private int _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single required type value, sent even when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_bag_sort")]
    public class c2gs_bag_sort : IExtensible
    {

        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required slot positions. Nothing here stops index1 from equalling index2 or from being
    /// negative.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_exchange_bag_item")]
    public class c2gs_exchange_bag_item : IExtensible
    {
        private int _index1;
        [ProtoMember(1, IsRequired = true, Name = @"index1", DataFormat = DataFormat.TwosComplement)]
        public int index1
        {
            get { return _index1; }
            set { _index1 = value; }
        }
        private int _index2;
        [ProtoMember(2, IsRequired = true, Name = @"index2", DataFormat = DataFormat.TwosComplement)]
        public int index2
        {
            get { return _index2; }
            set { _index2 = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Uses the same tags as c2gs_exchange_bag_item, so the same bytes decode as either class.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_exchange_bag_item")]
    public class gs2c_exchange_bag_item : IExtensible
    {

        private int _index1;
        [ProtoMember(1, IsRequired = true, Name = @"index1", DataFormat = DataFormat.TwosComplement)]
        public int index1
        {
            get { return _index1; }
            set { _index1 = value; }
        }
        private int _index2;
        [ProtoMember(2, IsRequired = true, Name = @"index2", DataFormat = DataFormat.TwosComplement)]
        public int index2
        {
            get { return _index2; }
            set { _index2 = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so it serializes to zero bytes unless extension data was captured. Its
    /// type alone is the content.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_open_bag")]
    public class c2gs_open_bag : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// add_grids is a required int and is sent even when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_open_bag")]
    public class gs2c_open_bag : IExtensible
    {
        private int _add_grids;
        [ProtoMember(1, IsRequired = true, Name = @"add_grids", DataFormat = DataFormat.TwosComplement)]
        public int add_grids
        {
            get { return _add_grids; }
            set { _add_grids = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three required ints. money_value is an int, so it cannot exceed 2,147,483,647.
    /// </summary>
    [Serializable, ProtoContract(Name = @"gs2c_money_changed")]
    public class gs2c_money_changed : IExtensible
    {

        private int _change_reason;
        [ProtoMember(1, IsRequired = true, Name = @"change_reason", DataFormat = DataFormat.TwosComplement)]
        public int change_reason
        {
            get { return _change_reason; }
            set { _change_reason = value; }
        }
        private int _money_type;
        [ProtoMember(2, IsRequired = true, Name = @"money_type", DataFormat = DataFormat.TwosComplement)]
        public int money_type
        {
            get { return _money_type; }
            set { _money_type = value; }
        }
        private int _money_value;
        [ProtoMember(3, IsRequired = true, Name = @"money_value", DataFormat = DataFormat.TwosComplement)]
        public int money_value
        {
            get { return _money_value; }
            set { _money_value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required ints at tags 1 and 2.
    /// </summary>
    [Serializable, ProtoContract(Name = @"c2gs_quick_item_change")]
    public class c2gs_quick_item_change : IExtensible
    {

        private int _index;
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private int _value;
        [ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            // Inside the setter, value is the C# contextual keyword for the incoming argument, not
            // this property. So this assigns the argument and does not recurse.
            get { return _value; }
            set { _value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
