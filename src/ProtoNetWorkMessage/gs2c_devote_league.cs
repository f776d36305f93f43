/*
 * Holds three integers, league_fund, devote and total_devote, as varints under tags 1 to 3 of a
 * protobuf-net message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_devote_league")]
    public class gs2c_devote_league : IExtensible
    {
        public gs2c_devote_league() { }

        /// <summary>
        /// Its range is that of int, from -2,147,483,648 to 2,147,483,647; zero is omitted.
        /// </summary>
        private int _league_fund = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"league_fund", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int league_fund
        {
            get { return _league_fund; }
            set { _league_fund = value; }
        }

        /// <summary>
        /// Each member is encoded on its own; the contract does not tie total_devote to devote, so
        /// any relation between them is set by whoever fills the message.
        /// </summary>
        private int _devote = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"devote", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int devote
        {
            get { return _devote; }
            set { _devote = value; }
        }

        private int _total_devote = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"total_devote", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int total_devote
        {
            get { return _total_devote; }
            set { _total_devote = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
