/*
 * Combines an int num (tag 1) with two repeated auction_info lists (tags 2 and 3) in one protobuf
 * message. Both lists share an element type and are told apart only by their tag.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_auction_open")]
    public class gs2c_auction_open : IExtensible
    {
        public gs2c_auction_open() { }

        private int _num = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// Elements of my_auctions go out under key 0x12, each followed by its length and bytes.
        /// The list is readonly, so decoded entries are appended to it.
        /// </summary>
        private readonly List<auction_info> _my_auctions = new List<auction_info>();
        [ProtoMember(2, Name = @"my_auctions", DataFormat = DataFormat.Default)]
        public List<auction_info> my_auctions
        {
            get { return _my_auctions; }
        }

        /// <summary>
        /// Entries go out under key 0x1A. Swapping the tags of the two lists would silently route
        /// entries into the wrong list on the receiving side.
        /// </summary>
        private readonly List<auction_info> _auctions = new List<auction_info>();
        [ProtoMember(3, Name = @"auctions", DataFormat = DataFormat.Default)]
        public List<auction_info> auctions
        {
            get { return _auctions; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
