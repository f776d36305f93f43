/*
 * A protobuf-net message holding a single repeated league_copy_info list on tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_open_copy_league")]
    public class gs2c_open_copy_league : IExtensible
    {
        public gs2c_open_copy_league() { }

        /// <summary>
        /// The list is never null, because it is created with the object. Each element is written
        /// as a separate tag-1 entry, and an empty list adds no bytes.
        /// </summary>
        private readonly List<league_copy_info> _copys = new List<league_copy_info>();
        [ProtoMember(1, Name = @"copys", DataFormat = DataFormat.Default)]
        public List<league_copy_info> copys
        {
            get { return _copys; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
