/*
 * Carries a repeated list of warehouse_log messages under tag 1. The list is never null, and an
 * empty list writes no bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_league_warehouse_log")]
    public class gs2c_league_warehouse_log : IExtensible
    {
        public gs2c_league_warehouse_log() { }

        private readonly List<warehouse_log> _logs = new List<warehouse_log>();
        [ProtoMember(1, Name = @"logs", DataFormat = DataFormat.Default)]
        public List<warehouse_log> logs
        {
            get { return _logs; }
        }

        /// <summary>
        /// Holds fields this contract does not declare, so they are written back out unchanged when
        /// the message is re-serialized.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
