/*
 * A protobuf-net message carrying one repeated league_member list, applys, on tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_open_apply_league")]
    public class gs2c_open_apply_league : IExtensible
    {
        public gs2c_open_apply_league() { }

        /// <summary>
        /// The list has no setter and starts empty. Decoded members are added to it in wire order,
        /// and reusing an instance for another decode appends to what is already there.
        /// </summary>
        private readonly List<league_member> _applys = new List<league_member>();
        [ProtoMember(1, Name = @"applys", DataFormat = DataFormat.Default)]
        public List<league_member> applys
        {
            get { return _applys; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
