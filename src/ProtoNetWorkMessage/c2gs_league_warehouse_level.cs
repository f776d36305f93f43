/*
 * Defines the c2gs_league_warehouse_level protobuf-net contract with a single int level on tag 1
 * and an extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_league_warehouse_level")]
    public class c2gs_league_warehouse_level : IExtensible
    {
        public c2gs_league_warehouse_level() { }

        private int _level = default(int);
        /// <summary>
        /// level travels as a varint and is omitted when zero, because zero is its default, so the
        /// receiver cannot distinguish it from an unset value.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
