/*
 * Wraps a list of gameserverinfo entries and a last_game_server int as one protobuf-net message.
 * The list is repeated field 1 and the int is optional field 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"ls2c_gameserverlist_ret")]
    public class ls2c_gameserverlist_ret : IExtensible
    {
        public ls2c_gameserverlist_ret() { }

        /// <summary>
        /// The list is readonly and never null, and protobuf-net appends decoded entries to this
        /// same list, so the property needs no setter. An empty list writes nothing.
        /// </summary>
        private readonly List<gameserverinfo> _game_servers = new List<gameserverinfo>();
        [ProtoMember(1, Name = @"game_servers", DataFormat = DataFormat.Default)]
        public List<gameserverinfo> game_servers
        {
            get { return _game_servers; }
        }

        private int _last_game_server = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"last_game_server", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int last_game_server
        {
            get { return _last_game_server; }
            set { _last_game_server = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
