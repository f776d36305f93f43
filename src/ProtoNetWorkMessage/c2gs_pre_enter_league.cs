/*
 * Wraps one integer id as protobuf field 1 for protobuf-net, with the extension object holding any
 * unrecognized fields read from the wire.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_pre_enter_league")]
    public class c2gs_pre_enter_league : IExtensible
    {
        public c2gs_pre_enter_league() { }

        private int _id = default(int);
        /// <summary>
        /// Example: id 5 is written as the two bytes 0x08 0x05; id 0 writes nothing.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
