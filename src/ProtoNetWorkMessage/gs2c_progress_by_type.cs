/*
 * Has the same two-field shape as the id-keyed progress message, with type on field 1 instead of
 * id, so the two encode identically and only the receiving class decides what field 1 means.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_progress_by_type")]
    public class gs2c_progress_by_type : IExtensible
    {
        public gs2c_progress_by_type() { }

        /// <summary>
        /// A type of 0 is never written, so a message with type 0 and progress 0 is empty on the
        /// wire.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _progress = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"progress", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int progress
        {
            get { return _progress; }
            set { _progress = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
