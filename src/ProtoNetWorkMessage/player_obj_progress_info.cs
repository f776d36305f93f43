/*
 * Reports a done_cnt for one object_type as a two-field protobuf-net message with optional int
 * fields 1 and 2, both defaulting to zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"player_obj_progress_info")]
    public class player_obj_progress_info : IExtensible
    {
        public player_obj_progress_info() { }

        /// <summary>
        /// object_type is an int on the wire, not a proto enum, so any value is accepted.
        /// </summary>
        private int _object_type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"object_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int object_type
        {
            get { return _object_type; }
            set { _object_type = value; }
        }

        /// <summary>
        /// A done_cnt of 200 encodes as 10 C8 01: the tag 0x10 for field 2, then two varint bytes
        /// because the value exceeds 127.
        /// </summary>
        private int _done_cnt = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"done_cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int done_cnt
        {
            get { return _done_cnt; }
            set { _done_cnt = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
