/*
 * Carries a 64-bit id with a target_x and target_y as a three-field protobuf-net message. All
 * fields are optional varints defaulting to zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"push_role_info")]
    public class push_role_info : IExtensible
    {
        public push_role_info() { }

        /// <summary>
        /// id is a long while the targets are ints, so an id above 2147483647 still fits. A zero id
        /// is omitted and reads back as zero.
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
        /// A target of 0,0 is not written at all, so a reader sees the same values as for a message
        /// that never set them.
        /// </summary>
        private int _target_x = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"target_x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int target_x
        {
            get { return _target_x; }
            set { _target_x = value; }
        }

        private int _target_y = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"target_y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int target_y
        {
            get { return _target_y; }
            set { _target_y = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
