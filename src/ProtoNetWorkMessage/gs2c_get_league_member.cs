/*
 * Protobuf message gs2c_get_league_member with one repeated league_member list under tag 1, plus
 * an extension slot.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_get_league_member")]
    public class gs2c_get_league_member : IExtensible
    {
        public gs2c_get_league_member() { }

        private readonly List<league_member> _members = new List<league_member>();
        /// <summary>
        /// The list instance lives as long as the object. An empty list writes nothing, and
        /// decoding adds to whatever it already holds.
        /// </summary>
        [ProtoMember(1, Name = @"members", DataFormat = DataFormat.Default)]
        public List<league_member> members
        {
            get { return _members; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
