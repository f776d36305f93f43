/*
 * Protocol Buffers contract pairing an int type (field 1) with a repeated list of
 * activity_map_award entries (field 2), read and written by protobuf-net through the attributes
 * below.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_team_copy_award")]
    public class gs2c_team_copy_award : IExtensible
    {
        public gs2c_team_copy_award() { }

        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Getter-only and readonly, so protobuf-net fills this existing list on read; it is never
        /// null, and an empty list writes nothing.
        /// </summary>
        private readonly List<activity_map_award> _award = new List<activity_map_award>();
        [ProtoMember(2, Name = @"award", DataFormat = DataFormat.Default)]
        public List<activity_map_award> award
        {
            get { return _award; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
