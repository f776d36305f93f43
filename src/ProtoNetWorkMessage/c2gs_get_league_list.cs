/*
 * Defines the c2gs_get_league_list protobuf-net contract with page, camp and type ints on tags 1
 * to 3 and a name string on tag 4. Every member is optional and its default matches its
 * initializer, so a freshly built instance encodes to an empty body.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_get_league_list")]
    public class c2gs_get_league_list : IExtensible
    {
        public c2gs_get_league_list() { }

        private int _page = default(int);
        /// <summary>
        /// A page of zero equals the default and is not sent, so the receiver reads zero for both
        /// an unset and an explicit first value.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }

        private int _camp = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        private int _type = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _name = "";
        /// <summary>
        /// Written as a length-delimited UTF-8 string on tag 4. A value equal to the initializer is
        /// left out, so the receiver falls back to that same default.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
