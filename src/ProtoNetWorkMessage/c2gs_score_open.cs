/*
 * Protobuf-net message with no fields; only the class itself is marked as a contract. The
 * extension object holds unknown fields so they survive a round trip.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_score_open")]
    public class c2gs_score_open : IExtensible
    {
        public c2gs_score_open() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
