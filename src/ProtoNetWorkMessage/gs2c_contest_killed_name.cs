/*
 * Carries a single string, kill_name, in a protobuf-net message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_contest_killed_name")]
    public class gs2c_contest_killed_name : IExtensible
    {
        public gs2c_contest_killed_name() { }

        /// <summary>
        /// Defaults to an empty string, which is not written, so an empty name and an absent field
        /// both decode as empty, never null.
        /// </summary>
        private string _kill_name = "";
        [ProtoMember(1, IsRequired = false, Name = @"kill_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string kill_name
        {
            get { return _kill_name; }
            set { _kill_name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
