/*
 * Declares a protobuf-net message carrying one optional string, name, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_create_league")]
    public class c2gs_create_league : IExtensible
    {
        public c2gs_create_league() { }

        private string _name = "";
        /// <summary>
        /// An empty or null name is not written, so the receiver keeps its initial ""; otherwise
        /// the text goes out as length-prefixed UTF-8.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
