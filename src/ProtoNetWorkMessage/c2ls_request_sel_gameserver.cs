/*
 * Carries the chosen server_id as field 1 of c2ls_request_sel_gameserver.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2ls_request_sel_gameserver")]
    public class c2ls_request_sel_gameserver : IExtensible
    {
        public c2ls_request_sel_gameserver() { }

        private int _server_id = default(int);
        /// <summary>
        /// Optional with default 0, so a server_id of 0 is skipped on write and decodes the same as
        /// a missing field; any nonzero id, such as 5, is sent as 0x08 0x05.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"server_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
