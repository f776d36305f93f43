/*
 * Declares a protobuf-net message carrying one optional int, camp_id, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_choose_camp")]
    public class c2gs_choose_camp : IExtensible
    {
        public c2gs_choose_camp() { }

        private int _camp_id = default(int);
        /// <summary>
        /// camp_id 0 equals the DefaultValue and is not written, so 0 and unset decode the same;
        /// negative values take ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"camp_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int camp_id
        {
            get { return _camp_id; }
            set { _camp_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
