/*
 * Sends a total_score (tag 1) together with a repeated list of score_shop_item_info records (tag
 * 2).
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_score_shop_open")]
    public class gs2c_score_shop_open : IExtensible
    {
        public gs2c_score_shop_open() { }

        /// <summary>
        /// 0 is the declared default, so a total of 0 is left off the wire.
        /// </summary>
        private int _total_score = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"total_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int total_score
        {
            get { return _total_score; }
            set { _total_score = value; }
        }

        /// <summary>
        /// Get-only and created up front. Decoding appends items in wire order, and an empty
        /// message leaves the list empty, not null.
        /// </summary>
        private readonly List<score_shop_item_info> _infos = new List<score_shop_item_info>();
        [ProtoMember(2, Name = @"infos", DataFormat = DataFormat.Default)]
        public List<score_shop_item_info> infos
        {
            get { return _infos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
