/*
 * Defines the protobuf-net contract for a create player request with three required fields: name
 * as a string in field 1, and career and sex as ints in fields 2 and 3.
 */
using ProtoBuf;
using System;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_create_player")]
    public class c2gs_create_player : IExtensible
    {
        public c2gs_create_player() { }
        
        private string _name;
        [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _career;
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative value such as -1 takes ten bytes on
        /// the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int career
        {
            get { return _career; }
            set { _career = value; }
        }
        private int _sex;
        [ProtoMember(3, IsRequired = true, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        /// <summary>
        /// Holds fields that are not part of this contract, so protobuf-net can keep them across a
        /// read and a later write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
