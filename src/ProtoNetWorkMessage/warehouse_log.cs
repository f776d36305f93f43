/*
 * Protobuf-net contract for one message of three int fields and a string role_name under tags 1 to
 * 4. Each field is optional and is written only when it differs from 0 or the empty string.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"warehouse_log")]
    public class warehouse_log : IExtensible
    {
        public warehouse_log() { }

        private int _item_data_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"item_data_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int item_data_id
        {
            get { return _item_data_id; }
            set { _item_data_id = value; }
        }

        private int _role = default(int);
        /// <summary>
        /// role (tag 2) and role_name (tag 4) arrive independently, so a message can carry one
        /// without the other.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"role", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int role
        {
            get { return _role; }
            set { _role = value; }
        }

        private int _type = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _role_name = "";
        /// <summary>
        /// role_name is length-prefixed under key 0x22. A missing tag 4 leaves the empty-string
        /// initializer in place.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"role_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Unrecognised tags are stored here so that re-encoding keeps them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
