/*
 * Carries an int map_id under tag 1 and an int line_id under tag 2, keeping unknown fields for
 * round-tripping.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_change_map")]
    public class gs2c_change_map : IExtensible
    {
        public gs2c_change_map() { }

        private int _map_id = default(int);
        /// <summary>
        /// Map id 0 equals DefaultValue and is omitted, so a receiver cannot tell it apart from an
        /// absent field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"map_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int map_id
        {
            get { return _map_id; }
            set { _map_id = value; }
        }

        private int _line_id = default(int);
        /// <summary>
        /// Line id 3 with map_id 200 serializes as 08 C8 01 10 03, because 200 needs two varint
        /// bytes and 3 needs one.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"line_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int line_id
        {
            get { return _line_id; }
            set { _line_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
