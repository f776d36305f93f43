/*
 * Carries one integer activity id as protobuf field 1 via protobuf-net; unknown incoming fields
 * are kept in the extension object for re-serialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_pre_enter_map_activity")]
    public class c2gs_pre_enter_map_activity : IExtensible
    {
        public c2gs_pre_enter_map_activity() { }

        private int _activity_id = default(int);
        /// <summary>
        /// Zero equals the declared default and is left off the wire, so it reads back as 0 whether
        /// sent or not.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"activity_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
