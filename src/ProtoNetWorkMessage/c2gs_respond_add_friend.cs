/*
 * Protobuf-net message pairing a long player_id with an int respond value, tagged 1 and 2. It also
 * has the extension slot for fields this class does not declare.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_respond_add_friend")]
    public class c2gs_respond_add_friend : IExtensible
    {
        public c2gs_respond_add_friend() { }

        private long _player_id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        private int _respond = default(int);
        /// <summary>
        /// respond is a plain int with no range check here, so any value, including a negative one,
        /// is encoded. A value of 0 is left off the wire as the default.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"respond", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int respond
        {
            get { return _respond; }
            set { _respond = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
