/*
 * Protobuf-net message with two ints, shop_id and num, written as varints under member numbers 1
 * and 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_shop_buy")]
    public class c2gs_shop_buy : IExtensible
    {
        public c2gs_shop_buy() { }

        private int _shop_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"shop_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int shop_id
        {
            get { return _shop_id; }
            set { _shop_id = value; }
        }

        private int _num = default(int);
        /// <summary>
        /// num is not validated here, so 0 or a negative count passes through. 0 is omitted on the
        /// wire, and a negative num costs ten bytes because the int is sign-extended to 64 bits.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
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
