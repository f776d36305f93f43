/*
 * Defines the c2gs_get_mail_items protobuf-net contract holding a repeated long list mail_ids on
 * tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_get_mail_items")]
    public class c2gs_get_mail_items : IExtensible
    {
        public c2gs_get_mail_items() { }

        /// <summary>
        /// The list is created with the object and never replaced, so callers Add ids to it. Each
        /// element is written under its own tag 1 key, and an empty list writes nothing.
        /// </summary>
        private readonly List<long> _mail_ids = new List<long>();
        [ProtoMember(1, Name = @"mail_ids", DataFormat = DataFormat.TwosComplement)]
        public List<long> mail_ids
        {
            get { return _mail_ids; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
