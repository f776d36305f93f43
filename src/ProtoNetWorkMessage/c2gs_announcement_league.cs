/*
 * Protobuf message carrying announcement text as string field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_announcement_league")]
    public class c2gs_announcement_league : IExtensible
    {
        public c2gs_announcement_league() { }

        /// <summary>
        /// Empty by default rather than null; setting it to an empty string sends nothing for field
        /// 1, which the receiver reads as empty.
        /// </summary>
        private string _announcement = "";
        [ProtoMember(1, IsRequired = false, Name = @"announcement", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string announcement
        {
            get { return _announcement; }
            set { _announcement = value; }
        }

        /// <summary>
        /// Holds unknown fields across a read and write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
