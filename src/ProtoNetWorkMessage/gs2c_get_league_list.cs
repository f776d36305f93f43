/*
 * Protobuf message gs2c_get_league_list with one repeated league field under tag 1, and an
 * extension slot for unknown tags.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_get_league_list")]
    public class gs2c_get_league_list : IExtensible
    {
        public gs2c_get_league_list() { }

        private readonly List<league> _league_list = new List<league>();
        /// <summary>
        /// Read-only. Decoded elements are appended in the order they appear on the wire.
        /// </summary>
        [ProtoMember(1, Name = @"league_list", DataFormat = DataFormat.Default)]
        public List<league> league_list
        {
            get { return _league_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
