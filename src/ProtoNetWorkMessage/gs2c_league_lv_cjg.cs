/*
 * Holds old_id and new_id as optional int tags 1 and 2, plus a repeated int list named fund at tag
 * 3.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_league_lv_cjg")]
    public class gs2c_league_lv_cjg : IExtensible
    {
        public gs2c_league_lv_cjg() { }

        private int _old_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"old_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int old_id
        {
            get { return _old_id; }
            set { _old_id = value; }
        }

        private int _new_id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"new_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int new_id
        {
            get { return _new_id; }
            set { _new_id = value; }
        }

        /// <summary>
        /// The list is created once and has no setter, so protobuf-net fills this same instance on
        /// read. An empty list writes nothing and reads back empty, never null.
        /// </summary>
        private readonly List<int> _fund = new List<int>();
        [ProtoMember(3, Name = @"fund", DataFormat = DataFormat.TwosComplement)]
        public List<int> fund
        {
            get { return _fund; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
