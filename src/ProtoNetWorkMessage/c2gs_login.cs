/*
 * Defines the protobuf-net contract for a login request with three required fields: account_id as
 * a 64-bit int in field 1, sign as a string in field 2 and version as an int in field 3.
 */
using ProtoBuf;
using System;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_login")]
    public class c2gs_login : IExtensible
    {
        public c2gs_login() {}
        private long _account_id;
        [ProtoMember(1, IsRequired = true, Name = @"account_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long account_id
        {
            get { return _account_id; }
            set { _account_id = value; }
        }
        private string _sign;
        /// <summary>
        /// DataFormat.Default on a string means it is written as length-prefixed UTF-8 bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        private int _version;
        /// <summary>
        /// Because it is required, version is written even when it is 0, so field 3 is present in
        /// every serialized request.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
