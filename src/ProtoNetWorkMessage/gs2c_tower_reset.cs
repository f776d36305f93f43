/*
 * Protocol Buffers contract carrying a single optional int, ret_code, as field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_tower_reset")]
    public class gs2c_tower_reset : IExtensible
    {
        public gs2c_tower_reset() { }

        /// <summary>
        /// ret_code = 0 is not written, so that case encodes to an empty message, while ret_code =
        /// 3 encodes as 08 03.
        /// </summary>
        private int _ret_code = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
