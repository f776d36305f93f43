/*
 * Protobuf message gs2c_get_league_info holding a single optional league_info under tag 1, plus an
 * extension slot.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_get_league_info")]
    public class gs2c_get_league_info : IExtensible
    {
        public gs2c_get_league_info() { }

        private league_info _league = null;
        /// <summary>
        /// Null by default and not written when null. Receivers must allow for a null league when
        /// tag 1 is missing.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"league", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public league_info league
        {
            get { return _league; }
            set { _league = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
