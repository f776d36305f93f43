/*
 * Protobuf-net contract for a message of four optional int fields under tags 1 to 4, each written
 * as a plain varint only when it is not 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"stone_item_info")]
    public class stone_item_info : IExtensible
    {
        public stone_item_info() { }

        private int _hole_id = default(int);
        /// <summary>
        /// Fields decode independently. A message holding only tag 3 yields stone_data_id set, with
        /// hole_id, type and bind all left at 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"hole_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hole_id
        {
            get { return _hole_id; }
            set { _hole_id = value; }
        }

        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _stone_data_id = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"stone_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int stone_data_id
        {
            get { return _stone_data_id; }
            set { _stone_data_id = value; }
        }

        private int _bind = default(int);
        /// <summary>
        /// bind = 1 encodes as 20 01 (tag 4, varint), while bind = 0 adds no bytes.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"bind", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bind
        {
            get { return _bind; }
            set { _bind = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Unknown tags read from the stream are kept in extensionObject and written back on
        /// serialisation.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
