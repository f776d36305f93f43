/*
 * Protobuf message gs2c_friend_list carrying three repeated fields: friend_list and apply_list of
 * friend_info (tags 1 and 2), and army_list of army_info (tag 3). Each list is created empty with
 * the object and filled in place during deserialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_friend_list")]
    public class gs2c_friend_list : IExtensible
    {
        public gs2c_friend_list() { }

        private readonly List<friend_info> _friend_list = new List<friend_info>();
        /// <summary>
        /// Tags 1 and 2 share an element type, so which list an entry lands in depends only on its
        /// tag number.
        /// </summary>
        [ProtoMember(1, Name = @"friend_list", DataFormat = DataFormat.Default)]
        public List<friend_info> friend_list
        {
            get { return _friend_list; }
        }

        private readonly List<friend_info> _apply_list = new List<friend_info>();
        [ProtoMember(2, Name = @"apply_list", DataFormat = DataFormat.Default)]
        public List<friend_info> apply_list
        {
            get { return _apply_list; }
        }

        /// <summary>
        /// Empty until data arrives. Writing an empty list emits nothing for tag 3.
        /// </summary>
        private readonly List<army_info> _army_list = new List<army_info>();
        [ProtoMember(3, Name = @"army_list", DataFormat = DataFormat.Default)]
        public List<army_info> army_list
        {
            get { return _army_list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
