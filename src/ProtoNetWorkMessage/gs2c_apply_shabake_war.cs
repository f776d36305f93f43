/*
 * Holds a single int num as protobuf field 1, with unknown fields preserved through IExtensible.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_apply_shabake_war")]
    public class gs2c_apply_shabake_war : IExtensible
    {
        public gs2c_apply_shabake_war() { }

        private int _num = default(int);
        /// <summary>
        /// The field is optional, so num 0 is omitted and reads back as the initializer's 0. A
        /// value such as 3 costs two bytes, 08 03.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
