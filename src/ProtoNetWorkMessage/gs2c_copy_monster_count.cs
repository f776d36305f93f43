/*
 * Pairs two integers, type and count, in a protobuf-net message under tags 1 and 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_copy_monster_count")]
    public class gs2c_copy_monster_count : IExtensible
    {
        public gs2c_copy_monster_count() { }

        /// <summary>
        /// A zero value for either member is not sent, so a receiver must treat a missing type as
        /// 0.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// With count 3 and type 0, the whole message is the two bytes 10 03, because type is
        /// skipped.
        /// </summary>
        private int _count = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
