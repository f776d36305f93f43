/*
 * Carries an id and a progress value as two optional int32 protobuf fields with tags 1 and 2, and
 * each is skipped on write when it is zero. A progress of 0 therefore reads back the same as a
 * missing field.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_progress_by_id")]
    public class gs2c_progress_by_id : IExtensible
    {
        public gs2c_progress_by_id() { }

        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// With id 3 and progress 50, the whole message is the four bytes 08 03 10 32.
        /// </summary>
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
