/*
 * Protobuf-net message carrying one int, exchange_id, under member number 1, with an extension
 * slot for fields it does not declare.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_treasure_exchange")]
    public class c2gs_treasure_exchange : IExtensible
    {
        public c2gs_treasure_exchange() { }

        private int _exchange_id = default(int);
        /// <summary>
        /// exchange_id is not validated here. 0 is omitted because it equals DefaultValue, and 130
        /// needs two varint bytes, encoding as 08 82 01.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"exchange_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exchange_id
        {
            get { return _exchange_id; }
            set { _exchange_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
