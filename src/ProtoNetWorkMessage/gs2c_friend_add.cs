/*
 * Protobuf message gs2c_friend_add wrapping one optional friend_info under tag 1, with an
 * extension slot for extra tags.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_friend_add")]
    public class gs2c_friend_add : IExtensible
    {
        public gs2c_friend_add() { }

        private friend_info _friend = null;
        /// <summary>
        /// DefaultValue(null) means a null friend is not written, and a message without tag 1
        /// leaves the property null after decoding.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"friend", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public friend_info friend
        {
            get { return _friend; }
            set { _friend = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
