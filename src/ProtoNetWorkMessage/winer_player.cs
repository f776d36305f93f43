/*
 * Protobuf-net contract for a message of an int career under tag 1 and a string name under tag 2,
 * both optional.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"winer_player")]
    public class winer_player : IExtensible
    {
        public winer_player() { }

        private int _career = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"career", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }

        private string _name = "";
        /// <summary>
        /// name = "ab" encodes as 12 02 61 62: the key, the byte length, then the UTF-8 bytes. An
        /// empty name adds nothing.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Holds unknown fields across decode and re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
