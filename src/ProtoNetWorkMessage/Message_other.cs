/*
 * Defines protobuf-net message contracts for talking to a game server: classes named c2gs_ are
 * requests, classes named gs2c_ are replies, and title_infos, announcement, bet_info, bet_info2,
 * open_result_info and get_result_info are nested records that those messages hold in getter-only
 * lists. Each class only holds data in private fields behind properties, and protobuf-net maps
 * properties to wire fields by their ProtoMember tag numbers, so the tag, not the property name,
 * fixes compatibility with the other end. Every class implements IExtensible, so fields a class
 * does not declare are kept rather than dropped. [Serializable] serves .NET runtime serialization
 * and has no effect on the protobuf bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.Net.Sockets;
using ProtoBuf;
namespace ProtoNetWorkMessage{
    /// <summary>
    /// Declares no ProtoMember fields, so its protobuf body is zero bytes long. Anything that tells
    /// it apart from the other empty messages here, such as c2gs_init_need, c2gs_open_result,
    /// c2gs_get_result and c2gs_20s_refresh, has to travel outside the protobuf payload. The Name
    /// given to ProtoContract labels the contract in schema output and is not written to the wire.
    /// </summary>
    [ProtoContract(Name = "c2gs_open_title")]
    [Serializable]
    public class c2gs_open_title : IExtensible {
        /// <summary>
        /// Storage behind IExtensible. It stays null until something asks for it with
        /// createIfMissing true. Once created, it holds fields read off the wire whose tags this
        /// class does not declare, and those fields are written back out when the object is
        /// serialized again.
        /// </summary>
        private IExtension extensionObject;
        public c2gs_open_title() {
        }
        /// <summary>
        /// Explicit interface implementation, so it does not show on the class's public surface.
        /// Through the ref, Extensible.GetExtensionObject creates the store only when
        /// createIfMissing is true; otherwise it returns the current value, which may still be
        /// null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// One title entry as carried in gs2c_open_title.title_list. Tags 1, 2 and 4 are required, so
    /// protobuf-net writes them even when they hold zero. Tag 3 is optional with default 0 and is
    /// left out when it is zero.
    /// </summary>
    [ProtoContract(Name = "title_infos")]
    [Serializable]
    public class title_infos : IExtensible {
        private int _id;
        private int _value;
        private int _state;
        private long _time;
        private IExtension extensionObject;
        public title_infos() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// TwosComplement means a plain varint. Because IsRequired is true, id 0 is still written
        /// as key byte 0x08 (tag 1, wire type 0) followed by 0x00. id 300 becomes 0x08 0xAC 0x02.
        /// Negative values are sign-extended to 64 bits and take ten bytes after the key.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id {
            get { return _id; }
            set {
                _id = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public int value {
            get { return _value; }
            set {
                _value = value;
            }
        }
        /// <summary>
        /// With IsRequired false and DefaultValue 0, a state of 0 is not written at all. A reader
        /// then leaves _state at its field default of 0, so zero and absent cannot be told apart.
        /// state 2 is written as 0x18 0x02 (tag 3, wire type 0).
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int state {
            get { return _state; }
            set {
                _state = value;
            }
        }
        /// <summary>
        /// A required long. A value such as 1000000000 needs 30 bits, so it takes five varint bytes
        /// after key 0x20 (tag 4, wire type 0).
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public long time {
            get { return _time; }
            set {
                _time = value;
            }
        }
    }
    /// <summary>
    /// Reply holding a list of title_infos entries. It has no other fields.
    /// </summary>
    [ProtoContract(Name = "gs2c_open_title")]
    [Serializable]
    public class gs2c_open_title : IExtensible {
        /// <summary>
        /// Created along with the object and exposed only through a getter, so it is never null.
        /// protobuf-net fills it by calling Add for each tag-1 entry rather than by assigning a new
        /// list. Deserializing into an instance that already holds entries therefore appends to
        /// them.
        /// </summary>
        private readonly List<title_infos> _title_list = new List<title_infos> ();
        private IExtension extensionObject;
        public gs2c_open_title() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// Each element is written as its own length-delimited record under key 0x0A (tag 1, wire
        /// type 2). An empty list writes nothing, so an empty list and a missing list decode the
        /// same way.
        /// </summary>
        [ProtoMember(1, Name = @"title_list", DataFormat = DataFormat.Default)]
        public List<title_infos> title_list {
            get { return _title_list; }
        }
    }
    /// <summary>
    /// Request with a single required title_id at tag 1. A value of 0 is still sent, as 0x08 0x00.
    /// </summary>
    [ProtoContract(Name = "c2gs_change_title")]
    [Serializable]
    public class c2gs_change_title : IExtensible {
        private int _title_id;
        private IExtension extensionObject;
        public c2gs_change_title() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"title_id", DataFormat = DataFormat.TwosComplement)]
        public int title_id {
            get { return _title_id; }
            set {
                _title_id = value;
            }
        }
    }
    /// <summary>
    /// Same wire layout as c2gs_change_title: one required int at tag 1. The bytes of either
    /// message decode cleanly as the other, so the payload alone does not identify which one was
    /// sent.
    /// </summary>
    [ProtoContract(Name = "gs2c_get_title")]
    [Serializable]
    public class gs2c_get_title : IExtensible {
        private int _title_id;
        private IExtension extensionObject;
        public gs2c_get_title() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"title_id", DataFormat = DataFormat.TwosComplement)]
        public int title_id {
            get { return _title_id; }
            set {
                _title_id = value;
            }
        }
    }
    /// <summary>
    /// Its fields sit at tags 2 and 3, and the peer must use the same numbers. A value sent under
    /// any other tag, tag 1 included, lands in the extension object instead of in id or type.
    /// </summary>
    [ProtoContract(Name = "c2gs_cdk_code")]
    [Serializable]
    public class c2gs_cdk_code : IExtensible {
        /// <summary>
        /// Starts as null. Unlike the optional string fields further down, it has no string.Empty
        /// initializer.
        /// </summary>
        private string _id;
        private int _type;
        private IExtension extensionObject;
        public c2gs_cdk_code() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// Strings use wire type 2: key 0x12 for tag 2, then a varint byte length, then the UTF-8
        /// bytes. An id of "AB" becomes 0x12 0x02 0x41 0x42.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
        public string id {
            get { return _id; }
            set {
                _id = value;
            }
        }
        /// <summary>
        /// Optional with default 0. Zero is omitted when writing and comes back as 0 when the tag
        /// is absent, because _type starts at 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int type {
            get { return _type; }
            set {
                _type = value;
            }
        }
    }
    /// <summary>
    /// One notice entry in gs2c_announcement.announcement_list: a required int type and three
    /// required strings. All three strings start as null until they are set.
    /// </summary>
    [ProtoContract(Name = "announcement")]
    [Serializable]
    public class announcement : IExtensible {
        private int _type;
        private string _title;
        private string _content_title;
        private string _content;
        private IExtension extensionObject;
        public announcement() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set {
                _type = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = @"title", DataFormat = DataFormat.Default)]
        public string title {
            get { return _title; }
            set {
                _title = value;
            }
        }
        [ProtoMember(3, IsRequired = true, Name = @"content_title", DataFormat = DataFormat.Default)]
        public string content_title {
            get { return _content_title; }
            set {
                _content_title = value;
            }
        }
        [ProtoMember(4, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
        public string content {
            get { return _content; }
            set {
                _content = value;
            }
        }
    }
    /// <summary>
    /// Reply holding announcement records under tag 1. Like the other list properties here,
    /// announcement_list has no setter, so callers add to the existing list.
    /// </summary>
    [ProtoContract(Name = "gs2c_announcement")]
    [Serializable]
    public class gs2c_announcement : IExtensible {
        private readonly List<announcement> _announcement_list = new List<announcement> ();
        private IExtension extensionObject;
        public gs2c_announcement() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, Name = @"announcement_list", DataFormat = DataFormat.Default)]
        public List<announcement> announcement_list {
            get { return _announcement_list; }
        }
    }
    [ProtoContract(Name = "c2gs_distinguished_guest")]
    [Serializable]
    public class c2gs_distinguished_guest : IExtensible {
        private int _type;
        /// <summary>
        /// Initialized to string.Empty to match DefaultValue(""). A message read without tag 2
        /// therefore returns an empty string rather than null, and an empty qq is left off the wire
        /// when writing.
        /// </summary>
        private string _qq = string.Empty;
        private IExtension extensionObject;
        /// <summary>
        /// protobuf-net runs this parameterless constructor when it creates an instance during
        /// deserialization, so the _qq initializer has already run before any wire data is applied.
        /// </summary>
        public c2gs_distinguished_guest() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set {
                _type = value;
            }
        }
        [ProtoMember(2, IsRequired = false, Name = @"qq", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string qq {
            get { return _qq; }
            set {
                _qq = value;
            }
        }
    }
    /// <summary>
    /// A required int type at tag 1 plus two optional strings at tags 2 and 3. Both strings follow
    /// the same rule as qq: they start empty, are omitted when empty, and read back as empty when
    /// absent.
    /// </summary>
    [ProtoContract(Name = "c2gs_query_or_set_comment")]
    [Serializable]
    public class c2gs_query_or_set_comment : IExtensible {
        private int _type;
        private string _issueStr = string.Empty;
        private string _version = string.Empty;
        private IExtension extensionObject;
        public c2gs_query_or_set_comment() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set {
                _type = value;
            }
        }
        [ProtoMember(2, IsRequired = false, Name = @"issueStr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string issueStr {
            get { return _issueStr; }
            set {
                _issueStr = value;
            }
        }
        [ProtoMember(3, IsRequired = false, Name = @"version", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string version {
            get { return _version; }
            set {
                _version = value;
            }
        }
    }
    /// <summary>
    /// Reply with a required int result at tag 1 and an optional linkStr at tag 2. An empty linkStr
    /// is not sent, and a reader then sees string.Empty.
    /// </summary>
    [ProtoContract(Name = "gs2c_return_comment_link")]
    [Serializable]
    public class gs2c_return_comment_link : IExtensible {
        private int _result;
        private string _linkStr = string.Empty;
        private IExtension extensionObject;
        public gs2c_return_comment_link() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result {
            get { return _result; }
            set {
                _result = value;
            }
        }
        [ProtoMember(2, IsRequired = false, Name = @"linkStr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string linkStr {
            get { return _linkStr; }
            set {
                _linkStr = value;
            }
        }
    }
    /// <summary>
    /// Empty message with a zero-byte protobuf body, like c2gs_open_title.
    /// </summary>
    [ProtoContract(Name = "c2gs_init_need")]
    [Serializable]
    public class c2gs_init_need : IExtensible {
        private IExtension extensionObject;
        public c2gs_init_need() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Snapshot holding a period_number, a bet_info2 list, seal and award times, a stage and two
    /// double rates. gs2c_refresh_client also has seal_time, award_time and stage, but under tags
    /// 2, 3 and 4 rather than 3, 4 and 5 as here. The two messages therefore cannot be read as each
    /// other.
    /// </summary>
    [ProtoContract(Name = "gs2c_init_only_period")]
    [Serializable]
    public class gs2c_init_only_period : IExtensible {
        private long _period_number;
        private readonly List<bet_info2> _bet_list = new List<bet_info2> ();
        private long _seal_time;
        private long _award_time;
        private int _stage;
        private double _big_rate;
        private double _small_rate;
        private IExtension extensionObject;
        public gs2c_init_only_period() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"period_number", DataFormat = DataFormat.TwosComplement)]
        public long period_number {
            get { return _period_number; }
            set {
                _period_number = value;
            }
        }
        /// <summary>
        /// Holds bet_info2 records, which carry a ticket_number, unlike the bet_info records in
        /// c2gs_bet_lottery. Entries are appended on read, as with every getter-only list in this
        /// file.
        /// </summary>
        [ProtoMember(2, Name = @"bet_list", DataFormat = DataFormat.Default)]
        public List<bet_info2> bet_list {
            get { return _bet_list; }
        }
        [ProtoMember(3, IsRequired = true, Name = @"seal_time", DataFormat = DataFormat.TwosComplement)]
        public long seal_time {
            get { return _seal_time; }
            set {
                _seal_time = value;
            }
        }
        [ProtoMember(4, IsRequired = true, Name = @"award_time", DataFormat = DataFormat.TwosComplement)]
        public long award_time {
            get { return _award_time; }
            set {
                _award_time = value;
            }
        }
        [ProtoMember(5, IsRequired = true, Name = @"stage", DataFormat = DataFormat.TwosComplement)]
        public int stage {
            get { return _stage; }
            set {
                _stage = value;
            }
        }
        [ProtoMember(6, IsRequired = true, Name = @"big_rate", DataFormat = DataFormat.TwosComplement)]
        public double big_rate {
            get { return _big_rate; }
            set {
                _big_rate = value;
            }
        }
        [ProtoMember(7, IsRequired = true, Name = @"small_rate", DataFormat = DataFormat.TwosComplement)]
        public double small_rate {
            get { return _small_rate; }
            set {
                _small_rate = value;
            }
        }
    }
    /// <summary>
    /// Pair of required ints, index and count, used in c2gs_bet_lottery.bet_list. bet_info2 shares
    /// tags 1 and 2 and adds ticket_number at tag 3. Bytes written from a bet_info therefore decode
    /// as a bet_info2 with ticket_number left at 0. A bet_info2 read as a bet_info puts tag 3 into
    /// its extension object.
    /// </summary>
    [ProtoContract(Name = "bet_info")]
    [Serializable]
    public class bet_info : IExtensible {
        private int _index;
        private int _count;
        private IExtension extensionObject;
        public bet_info() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set {
                _index = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count {
            get { return _count; }
            set {
                _count = value;
            }
        }
    }
    /// <summary>
    /// Holds bet_info's index and count plus ticket_number. Used by gs2c_init_only_period and
    /// gs2c_bet_return.
    /// </summary>
    [ProtoContract(Name = "bet_info2")]
    [Serializable]
    public class bet_info2 : IExtensible {
        private int _index;
        private int _count;
        private long _ticket_number;
        private IExtension extensionObject;
        public bet_info2() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set {
                _index = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count {
            get { return _count; }
            set {
                _count = value;
            }
        }
        /// <summary>
        /// A required long, so a ticket_number of 0 is still written, as 0x18 0x00.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"ticket_number", DataFormat = DataFormat.TwosComplement)]
        public long ticket_number {
            get { return _ticket_number; }
            set {
                _ticket_number = value;
            }
        }
    }
    /// <summary>
    /// Request holding a list of bet_info entries and the period_number they belong to. bet_list is
    /// tag 1 and period_number is tag 2, the reverse of gs2c_bet_return, so code that handles both
    /// must not assume a shared layout.
    /// </summary>
    [ProtoContract(Name = "c2gs_bet_lottery")]
    [Serializable]
    public class c2gs_bet_lottery : IExtensible {
        private readonly List<bet_info> _bet_list = new List<bet_info> ();
        private long _period_number;
        private IExtension extensionObject;
        public c2gs_bet_lottery() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, Name = @"bet_list", DataFormat = DataFormat.Default)]
        public List<bet_info> bet_list {
            get { return _bet_list; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"period_number", DataFormat = DataFormat.TwosComplement)]
        public long period_number {
            get { return _period_number; }
            set {
                _period_number = value;
            }
        }
    }
    /// <summary>
    /// Reply holding a period_number at tag 1 and bet_info2 entries at tag 2.
    /// </summary>
    [ProtoContract(Name = "gs2c_bet_return")]
    [Serializable]
    public class gs2c_bet_return : IExtensible {
        private long _period_number;
        private readonly List<bet_info2> _bet_list = new List<bet_info2> ();
        private IExtension extensionObject;
        public gs2c_bet_return() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"period_number", DataFormat = DataFormat.TwosComplement)]
        public long period_number {
            get { return _period_number; }
            set {
                _period_number = value;
            }
        }
        [ProtoMember(2, Name = @"bet_list", DataFormat = DataFormat.Default)]
        public List<bet_info2> bet_list {
            get { return _bet_list; }
        }
    }
    /// <summary>
    /// Empty message with a zero-byte body. The reply type gs2c_open_result carries the data.
    /// </summary>
    [ProtoContract(Name = "c2gs_open_result")]
    [Serializable]
    public class c2gs_open_result : IExtensible {
        private IExtension extensionObject;
        public c2gs_open_result() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// numbers is one required string rather than a repeated field. How separate values are laid
    /// out inside it is up to the code that builds and parses the string.
    /// </summary>
    [ProtoContract(Name = "open_result_info")]
    [Serializable]
    public class open_result_info : IExtensible {
        private long _period_number;
        private long _time;
        private string _numbers;
        private IExtension extensionObject;
        public open_result_info() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"period_number", DataFormat = DataFormat.TwosComplement)]
        public long period_number {
            get { return _period_number; }
            set {
                _period_number = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public long time {
            get { return _time; }
            set {
                _time = value;
            }
        }
        [ProtoMember(3, IsRequired = true, Name = @"numbers", DataFormat = DataFormat.Default)]
        public string numbers {
            get { return _numbers; }
            set {
                _numbers = value;
            }
        }
    }
    /// <summary>
    /// Reply with open_result_info entries at tag 1 and a required int flag at tag 2. flag is
    /// written even when it is 0.
    /// </summary>
    [ProtoContract(Name = "gs2c_open_result")]
    [Serializable]
    public class gs2c_open_result : IExtensible {
        private readonly List<open_result_info> _open_results = new List<open_result_info> ();
        private int _flag;
        private IExtension extensionObject;
        public gs2c_open_result() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, Name = @"open_results", DataFormat = DataFormat.Default)]
        public List<open_result_info> open_results {
            get { return _open_results; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"flag", DataFormat = DataFormat.TwosComplement)]
        public int flag {
            get { return _flag; }
            set {
                _flag = value;
            }
        }
    }
    /// <summary>
    /// Six required fields, all written even when zero. The smallest encoding of one record is
    /// therefore 12 bytes: one key byte and one zero byte for each of tags 1 to 6.
    /// </summary>
    [ProtoContract(Name = "get_result_info")]
    [Serializable]
    public class get_result_info : IExtensible {
        private long _ticket_number;
        private long _time;
        private long _period_number;
        private int _index;
        private int _count;
        private int _bonus;
        private IExtension extensionObject;
        public get_result_info() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"ticket_number", DataFormat = DataFormat.TwosComplement)]
        public long ticket_number {
            get { return _ticket_number; }
            set {
                _ticket_number = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public long time {
            get { return _time; }
            set {
                _time = value;
            }
        }
        [ProtoMember(3, IsRequired = true, Name = @"period_number", DataFormat = DataFormat.TwosComplement)]
        public long period_number {
            get { return _period_number; }
            set {
                _period_number = value;
            }
        }
        [ProtoMember(4, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set {
                _index = value;
            }
        }
        [ProtoMember(5, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count {
            get { return _count; }
            set {
                _count = value;
            }
        }
        [ProtoMember(6, IsRequired = true, Name = @"bonus", DataFormat = DataFormat.TwosComplement)]
        public int bonus {
            get { return _bonus; }
            set {
                _bonus = value;
            }
        }
    }
    /// <summary>
    /// Reply with get_result_info entries at tag 1 and a required flag at tag 2. Its layout matches
    /// gs2c_open_result apart from the element type.
    /// </summary>
    [ProtoContract(Name = "gs2c_get_result")]
    [Serializable]
    public class gs2c_get_result : IExtensible {
        private readonly List<get_result_info> _get_result = new List<get_result_info> ();
        private int _flag;
        private IExtension extensionObject;
        public gs2c_get_result() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, Name = @"get_result", DataFormat = DataFormat.Default)]
        public List<get_result_info> get_result {
            get { return _get_result; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"flag", DataFormat = DataFormat.TwosComplement)]
        public int flag {
            get { return _flag; }
            set {
                _flag = value;
            }
        }
    }
    /// <summary>
    /// Empty message with a zero-byte body.
    /// </summary>
    [ProtoContract(Name = "c2gs_get_result")]
    [Serializable]
    public class c2gs_get_result : IExtensible {
        private IExtension extensionObject;
        public c2gs_get_result() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Carries one required string at tag 1. _notice starts as null until it is assigned.
    /// </summary>
    [ProtoContract(Name = "c2gs_manager_result")]
    [Serializable]
    public class c2gs_manager_result : IExtensible {
        private string _notice;
        private IExtension extensionObject;
        public c2gs_manager_result() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"notice", DataFormat = DataFormat.Default)]
        public string notice {
            get { return _notice; }
            set {
                _notice = value;
            }
        }
    }
    /// <summary>
    /// Carries the timing fields of gs2c_init_only_period without bet_list or the two rates, packed
    /// into tags 1 to 4. The property name next_priod_number is its wire name, so renaming it
    /// changes schema output but not the bytes.
    /// </summary>
    [ProtoContract(Name = "gs2c_refresh_client")]
    [Serializable]
    public class gs2c_refresh_client : IExtensible {
        private long _next_priod_number;
        private long _seal_time;
        private long _award_time;
        private int _stage;
        private IExtension extensionObject;
        public gs2c_refresh_client() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"next_priod_number", DataFormat = DataFormat.TwosComplement)]
        public long next_priod_number {
            get { return _next_priod_number; }
            set {
                _next_priod_number = value;
            }
        }
        [ProtoMember(2, IsRequired = true, Name = @"seal_time", DataFormat = DataFormat.TwosComplement)]
        public long seal_time {
            get { return _seal_time; }
            set {
                _seal_time = value;
            }
        }
        [ProtoMember(3, IsRequired = true, Name = @"award_time", DataFormat = DataFormat.TwosComplement)]
        public long award_time {
            get { return _award_time; }
            set {
                _award_time = value;
            }
        }
        [ProtoMember(4, IsRequired = true, Name = @"stage", DataFormat = DataFormat.TwosComplement)]
        public int stage {
            get { return _stage; }
            set {
                _stage = value;
            }
        }
    }
    /// <summary>
    /// Empty message with a zero-byte body.
    /// </summary>
    [ProtoContract(Name = "c2gs_20s_refresh")]
    [Serializable]
    public class c2gs_20s_refresh : IExtensible {
        private IExtension extensionObject;
        public c2gs_20s_refresh() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// One required int id at tag 1. c2gs_receive_awards has the identical layout, so for the same
    /// id both produce the same bytes: id 5 encodes as 0x08 0x05 in either class.
    /// </summary>
    [ProtoContract(Name = "c2gs_receive_box_awards")]
    [Serializable]
    public class c2gs_receive_box_awards : IExtensible {
        private int _id;
        private IExtension extensionObject;
        public c2gs_receive_box_awards() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id {
            get { return _id; }
            set {
                _id = value;
            }
        }
    }
    /// <summary>
    /// Same single required id at tag 1 as c2gs_receive_box_awards. Only the class type, not the
    /// payload, tells the two requests apart.
    /// </summary>
    [ProtoContract(Name = "c2gs_receive_awards")]
    [Serializable]
    public class c2gs_receive_awards : IExtensible {
        private int _id;
        private IExtension extensionObject;
        public c2gs_receive_awards() {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject (ref extensionObject, createIfMissing);
        }
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id {
            get { return _id; }
            set {
                _id = value;
            }
        }
    }
}
