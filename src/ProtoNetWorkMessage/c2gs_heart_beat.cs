using ProtoBuf;
using System;
namespace ProtoNetWorkMessage
{
    /// <summary>
    /// Map server heartbeat with no payload; the server answers with gs2c_servertime.
    /// </summary>
    [global::System.Serializable, ProtoContract(Name = @"c2gs_heart_beat")]
    public class c2gs_heart_beat : IExtensible
    {
        public c2gs_heart_beat() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
