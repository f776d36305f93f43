/*
 * Reports counters for one copy_id as a four-field protobuf-net message: remain_cnt, enter_cnt and
 * bought_cd_cnt, all optional ints defaulting to zero. The class keeps no relation between the
 * counters, so remain_cnt is not derived from enter_cnt or bought_cd_cnt here.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"player_copy_cd_info")]
    public class player_copy_cd_info : IExtensible
    {
        public player_copy_cd_info() { }

        private int _copy_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"copy_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int copy_id
        {
            get { return _copy_id; }
            set { _copy_id = value; }
        }

        /// <summary>
        /// A zero count is left off the wire and a missing field decodes to zero, so the receiver
        /// cannot tell zero from absent.
        /// </summary>
        private int _remain_cnt = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"remain_cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int remain_cnt
        {
            get { return _remain_cnt; }
            set { _remain_cnt = value; }
        }

        private int _enter_cnt = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"enter_cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int enter_cnt
        {
            get { return _enter_cnt; }
            set { _enter_cnt = value; }
        }

        /// <summary>
        /// Field 4 uses varint encoding, so bought_cd_cnt 3 becomes 20 03, with the tag (4 &lt;&lt;
        /// 3) | 0 = 0x20.
        /// </summary>
        private int _bought_cd_cnt = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"bought_cd_cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bought_cd_cnt
        {
            get { return _bought_cd_cnt; }
            set { _bought_cd_cnt = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
