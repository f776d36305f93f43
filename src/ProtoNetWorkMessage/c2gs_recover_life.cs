/*
 * Message with a single int, recover_type, serialized by protobuf-net under member number 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_recover_life")]
    public class c2gs_recover_life : IExtensible
    {
        public c2gs_recover_life() { }

        private int _recover_type = default(int);
        /// <summary>
        /// When recover_type is 0 nothing is written, so the body is empty and a receiver reads the
        /// same 0. A value of 2 encodes as 08 02.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"recover_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int recover_type
        {
            get { return _recover_type; }
            set { _recover_type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
