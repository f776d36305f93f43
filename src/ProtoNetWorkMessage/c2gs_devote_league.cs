/*
 * Declares a protobuf-net message carrying one optional int, type, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_devote_league")]
    public class c2gs_devote_league : IExtensible
    {
        public c2gs_devote_league() { }

        private int _type = default(int);
        /// <summary>
        /// type 0 equals the DefaultValue and is not serialized, so it cannot be told apart from an
        /// absent type; negative values cost ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
