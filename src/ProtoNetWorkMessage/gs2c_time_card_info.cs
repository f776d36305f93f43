/*
 * Protocol Buffers contract wrapping one repeated list of time_card_info records under field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_time_card_info")]
    public class gs2c_time_card_info : IExtensible
    {
        public gs2c_time_card_info() { }

        /// <summary>
        /// No setter, so protobuf-net appends decoded records to this instance-owned list;
        /// deserializing into an already filled instance keeps its old entries too.
        /// </summary>
        private readonly List<time_card_info> _time_card_infos = new List<time_card_info>();
        [ProtoMember(1, Name = @"time_card_infos", DataFormat = DataFormat.Default)]
        public List<time_card_info> time_card_infos
        {
            get { return _time_card_infos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
