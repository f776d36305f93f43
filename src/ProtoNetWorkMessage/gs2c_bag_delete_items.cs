/*
 * Carries an int type under tag 1 and a repeated list of int indexs under tag 2, with unrecognized
 * fields kept for re-serialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_bag_delete_items")]
    public class gs2c_bag_delete_items : IExtensible
    {
        public gs2c_bag_delete_items() { }

        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private readonly List<int> _indexs = new List<int>();
        /// <summary>
        /// IsPacked is not set, so each index is written with its own key: indexs [3, 5] becomes 10
        /// 03 10 05. The readonly list collects decoded values in order.
        /// </summary>
        [ProtoMember(2, Name = @"indexs", DataFormat = DataFormat.TwosComplement)]
        public List<int> indexs
        {
            get { return _indexs; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
