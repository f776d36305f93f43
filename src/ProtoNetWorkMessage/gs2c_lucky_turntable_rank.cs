/*
 * Carries one optional int rank at tag 1 as a varint, omitted entirely when it is 0, so a rank of
 * 0 cannot be told apart from a missing one.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_lucky_turntable_rank")]
    public class gs2c_lucky_turntable_rank : IExtensible
    {
        public gs2c_lucky_turntable_rank() { }

        private int _rank = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
