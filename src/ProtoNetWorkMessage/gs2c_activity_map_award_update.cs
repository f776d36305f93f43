/*
 * Has the same layout as gs2c_activity_map_award, activity_id at field 1 and a repeated
 * activity_map_award list at field 2, but under the schema name gs2c_activity_map_award_update.
 * Both classes produce identical bytes for identical data, so the body alone does not show which
 * one was sent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_activity_map_award_update")]
    public class gs2c_activity_map_award_update : IExtensible
    {
        public gs2c_activity_map_award_update() { }

        private int _activity_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"activity_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }

        /// <summary>
        /// The list is readonly and filled in place; each activity_map_award goes out as a separate
        /// length-prefixed entry tagged 2, and entries keep their list order.
        /// </summary>
        private readonly List<activity_map_award> _items = new List<activity_map_award>();
        [ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
        public List<activity_map_award> items
        {
            get { return _items; }
        }

        /// <summary>
        /// Holds unknown fields met while decoding so they are written again on re-serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
