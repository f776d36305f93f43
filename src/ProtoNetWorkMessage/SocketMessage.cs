/*
 * Defines message contracts for protobuf-net, each a ProtoContract named after its class. The tag
 * number and DataFormat of each ProtoMember fix the bytes on the wire, not the property names or
 * their order, so changing a tag breaks agreement with the peer. Every int and long here is a
 * TwosComplement varint, and every string is length-delimited UTF-8. Each class implements
 * IExtensible, so any of them can be passed to ClientHandle.Send, and each keeps an
 * extensionObject for fields it doesn't declare.
 */
namespace ProtoNetWorkMessage
{
    using System;
    
    
    /// <summary>
    /// ret_code is the only required member. The other five are optional with a DefaultValue, so
    /// protobuf-net leaves each one out while it equals its default. When a field is absent on
    /// reading, its initializer stays: "" for ip and sign, 0 for the ints. With only ret_code 0
    /// set, the message is two bytes, 08 00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ls2c_sel_gameserver_ret")]
    public class ls2c_sel_gameserver_ret : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        /// <summary>
        /// Starts as string.Empty to agree with DefaultValue(""), so an ip that was never set reads
        /// as "" rather than null and is not serialized.
        /// </summary>
        private string _ip = string.Empty;
        private int _port;
        private string _sign = string.Empty;
        private int _queue_rank;
        private int _queue_time;
        private global::ProtoBuf.IExtension extensionObject;
        
        public ls2c_sel_gameserver_ret()
        {
        }
        
        /// <summary>
        /// Tag 1 varint, with key byte (1 &lt;&lt; 3) | 0 = 08. IsRequired makes protobuf-net write
        /// it even at 0, so this message never serializes to zero bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ret_code", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret_code
        {
            get
            {
                return this._ret_code;
            }
            set
            {
                this._ret_code = value;
            }
        }
        
        /// <summary>
        /// Tag 2 length-delimited: key (2 &lt;&lt; 3) | 2 = 12, then the UTF-8 byte count, then the
        /// bytes. For example, "abc" becomes 12 03 61 62 63.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="ip", DataFormat=global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string ip
        {
            get
            {
                return this._ip;
            }
            set
            {
                this._ip = value;
            }
        }
        
        /// <summary>
        /// Tag 3 varint, key 18. A varint carries 7 bits per byte, low group first, with the top
        /// bit set on every byte except the last, so 300 becomes 18 AC 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="port", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(0)]
        public int port
        {
            get
            {
                return this._port;
            }
            set
            {
                this._port = value;
            }
        }
        
        /// <summary>
        /// Tag 4, key 22. It follows the same default rule as ip, so "" is left off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="sign", DataFormat=global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string sign
        {
            get
            {
                return this._sign;
            }
            set
            {
                this._sign = value;
            }
        }
        
        /// <summary>
        /// Tag 5, key 28. A TwosComplement int is sign-extended to 64 bits, so a negative value
        /// such as -1 takes ten varint bytes after the key. Values 0 to 127 take one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="queue_rank", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(0)]
        public int queue_rank
        {
            get
            {
                return this._queue_rank;
            }
            set
            {
                this._queue_rank = value;
            }
        }
        
        /// <summary>
        /// Tag 6, key 30. The value 200 needs two varint bytes, giving 30 C8 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="queue_time", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(0)]
        public int queue_time
        {
            get
            {
                return this._queue_time;
            }
            set
            {
                this._queue_time = value;
            }
        }
        
        /// <summary>
        /// This explicit IExtensible member is the same in every class below.
        /// Extensible.GetExtensionObject creates the store in extensionObject only when
        /// createIfMissing is true and otherwise can return null. protobuf-net keeps fields with
        /// unknown tags there, so they go back out when the object is serialized again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Declares no members, so it serializes to zero bytes. Through ClientHandle.Send that gives an
    /// 8-byte frame whose length field is 4, covering only the code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2ls_back_prestatus")]
    public class c2ls_back_prestatus : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        
        public c2ls_back_prestatus()
        {
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Has one required varint. A platform_id of 5 serializes to 08 05, so Send writes a length
    /// field of 6 and a 10-byte frame.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2ls_request_gameserverist_ex")]
    public class c2ls_request_gameserverist_ex : global::ProtoBuf.IExtensible
    {
        private int _platform_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        public c2ls_request_gameserverist_ex()
        {
        }
        
        /// <summary>
        /// Tag 1, key 08. Because it is required, a value of 0 still goes out as 08 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="platform_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int platform_id
        {
            get
            {
                return this._platform_id;
            }
            set
            {
                this._platform_id = value;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Has seven required members at tags 1 to 7 in declaration order. The four strings start as
    /// null, with neither the string.Empty initializer nor the DefaultValue that the optional
    /// strings in this file have.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2ls_loginex")]
    public class c2ls_loginex : global::ProtoBuf.IExtensible
    {
        private string _account;
        private int _platform_id;
        private string _sign;
        private string _device_imei;
        private string _screen_size;
        private int _channel_id;
        private int _server_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        public c2ls_loginex()
        {
        }
        
        /// <summary>
        /// Tag 1, key 0A. An empty account is still written, as 0A 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="account", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get
            {
                return this._account;
            }
            set
            {
                this._account = value;
            }
        }
        
        /// <summary>
        /// Tag 2, key 10, while platform_id is tag 1 in c2ls_request_gameserverist_ex, because tags
        /// are numbered separately in each message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="platform_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int platform_id
        {
            get
            {
                return this._platform_id;
            }
            set
            {
                this._platform_id = value;
            }
        }
        
        /// <summary>
        /// Tag 3, with key (3 &lt;&lt; 3) | 2 = 1A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="sign", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string sign
        {
            get
            {
                return this._sign;
            }
            set
            {
                this._sign = value;
            }
        }
        
        /// <summary>
        /// Tag 4, key (4 &lt;&lt; 3) | 2 = 22. A 15-byte value adds 17 bytes once the key and
        /// length byte are included.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="device_imei", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string device_imei
        {
            get
            {
                return this._device_imei;
            }
            set
            {
                this._device_imei = value;
            }
        }
        
        /// <summary>
        /// Tag 5, key 2A. A value of up to 127 bytes needs one length byte, and a longer value
        /// needs two or more.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="screen_size", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string screen_size
        {
            get
            {
                return this._screen_size;
            }
            set
            {
                this._screen_size = value;
            }
        }
        
        /// <summary>
        /// Tag 6, key 30. A channel_id of 130 encodes as 30 82 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="channel_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int channel_id
        {
            get
            {
                return this._channel_id;
            }
            set
            {
                this._channel_id = value;
            }
        }
        
        /// <summary>
        /// Tag 7, key 38, the highest tag here. A reader that meets any other tag in this message
        /// keeps that field in the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="server_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int server_id
        {
            get
            {
                return this._server_id;
            }
            set
            {
                this._server_id = value;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Tags 1 to 4 are required, and idfa at tag 5 is optional. While idfa stays "", the encoding
    /// contains nothing for tag 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2ls_register_test")]
    public class c2ls_register_test : global::ProtoBuf.IExtensible
    {
        private string _account;
        private string _sign;
        private int _type;
        private string _device_imei;
        private string _idfa = string.Empty;
        private global::ProtoBuf.IExtension extensionObject;
        
        public c2ls_register_test()
        {
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="account", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get
            {
                return this._account;
            }
            set
            {
                this._account = value;
            }
        }
        
        /// <summary>
        /// Tag 2, key 12. In c2ls_loginex, sign sits at tag 3, so the same name can have a
        /// different tag in each message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="sign", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string sign
        {
            get
            {
                return this._sign;
            }
            set
            {
                this._sign = value;
            }
        }
        
        /// <summary>
        /// Tag 3 varint, key 18. A type of 2 adds 18 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="device_imei", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string device_imei
        {
            get
            {
                return this._device_imei;
            }
            set
            {
                this._device_imei = value;
            }
        }
        
        /// <summary>
        /// Tag 5, key 2A. It is optional, so protobuf-net omits it while it equals "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="idfa", DataFormat=global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        public string idfa
        {
            get
            {
                return this._idfa;
            }
            set
            {
                this._idfa = value;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Shares account, sign and type with c2ls_register_test, but under other tags. Account is 2
    /// here and 1 there, sign is 3 against 2, and type is 4 against 3, so the two encodings are not
    /// interchangeable.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ls2c_register_ret")]
    public class ls2c_register_ret : global::ProtoBuf.IExtensible
    {
        private int _result;
        private string _account;
        private string _sign;
        private int _type;
        private global::ProtoBuf.IExtension extensionObject;
        
        public ls2c_register_ret()
        {
        }
        
        /// <summary>
        /// Tag 1, key 08. It is required, so it is written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
        
        /// <summary>
        /// Tag 2, key 12, a required length-delimited string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="account", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get
            {
                return this._account;
            }
            set
            {
                this._account = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="sign", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string sign
        {
            get
            {
                return this._sign;
            }
            set
            {
                this._sign = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Tags 1 to 6 match c2ls_loginex in name, tag and format. Tag 7 is direction here and
    /// server_id there, so the same bytes decode into either class with only that last field read
    /// differently.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2ls_cross_login_test")]
    public class c2ls_cross_login_test : global::ProtoBuf.IExtensible
    {
        private string _account;
        private int _platform_id;
        private string _sign;
        private string _device_imei;
        private string _screen_size;
        private int _channel_id;
        private int _direction;
        private global::ProtoBuf.IExtension extensionObject;
        
        public c2ls_cross_login_test()
        {
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="account", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get
            {
                return this._account;
            }
            set
            {
                this._account = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="platform_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int platform_id
        {
            get
            {
                return this._platform_id;
            }
            set
            {
                this._platform_id = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="sign", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string sign
        {
            get
            {
                return this._sign;
            }
            set
            {
                this._sign = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="device_imei", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string device_imei
        {
            get
            {
                return this._device_imei;
            }
            set
            {
                this._device_imei = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="screen_size", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string screen_size
        {
            get
            {
                return this._screen_size;
            }
            set
            {
                this._screen_size = value;
            }
        }
        
        [global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="channel_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int channel_id
        {
            get
            {
                return this._channel_id;
            }
            set
            {
                this._channel_id = value;
            }
        }
        
        /// <summary>
        /// Tag 7, key 38. It is required, so a direction of 0 is still sent as 38 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="direction", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int direction
        {
            get
            {
                return this._direction;
            }
            set
            {
                this._direction = value;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Holds two required varints: result is 32-bit and user_id is 64-bit.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ls2c_cross_login_ret")]
    public class ls2c_cross_login_ret : global::ProtoBuf.IExtensible
    {
        private int _result;
        private long _user_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        public ls2c_cross_login_ret()
        {
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
        
        /// <summary>
        /// Tag 2, key 10, TwosComplement on a long. The value 4294967296 (2^32) needs 33 bits, so
        /// five varint bytes follow the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="user_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long user_id
        {
            get
            {
                return this._user_id;
            }
            set
            {
                this._user_id = value;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Has no members, like c2ls_back_prestatus and c2ls_heart. Its body is empty, so only the
    /// GameCode passed to Send tells these messages apart on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2ls_announcement")]
    public class c2ls_announcement : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        
        public c2ls_announcement()
        {
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Element type of ls2c_announcement.announcement_list, encoded inside it as a nested message.
    /// All four of its members are required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="announcement_info")]
    public class announcement_info : global::ProtoBuf.IExtensible
    {
        private int _type;
        private string _title;
        private string _announcement_title;
        private string _announcement;
        private global::ProtoBuf.IExtension extensionObject;
        
        public announcement_info()
        {
        }
        
        /// <summary>
        /// Tag 1, key 08. Tags restart inside each nested element, so this tag 1 is separate from
        /// the list's own tag 1 in ls2c_announcement.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        
        /// <summary>
        /// Tag 2, key 12. A title of "ab" adds 12 02 61 62.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="title", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
            }
        }
        
        /// <summary>
        /// Tag 3, key 1A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="announcement_title", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string announcement_title
        {
            get
            {
                return this._announcement_title;
            }
            set
            {
                this._announcement_title = value;
            }
        }
        
        /// <summary>
        /// Tag 4, key 22. The length prefix is also a varint, so an announcement of 200 UTF-8 bytes
        /// starts with 22 C8 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="announcement", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string announcement
        {
            get
            {
                return this._announcement;
            }
            set
            {
                this._announcement = value;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Holds a single repeated field. Each element is written as key 0A, then a varint byte length,
    /// then that element's own fields. Elements appear in list order, and an empty list writes
    /// nothing, which leaves a zero-byte body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ls2c_announcement")]
    public class ls2c_announcement : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and created by its initializer, so the property has no setter, and
        /// protobuf-net adds each decoded element to this existing list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<announcement_info> _announcement_list = new global::System.Collections.Generic.List<announcement_info>();
        private global::ProtoBuf.IExtension extensionObject;
        
        public ls2c_announcement()
        {
        }
        
        /// <summary>
        /// A repeated field takes neither IsRequired nor DefaultValue. Two elements encoded as 5
        /// and 7 bytes give 16 bytes: two keys, two length bytes and the 12 element bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name="announcement_list", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<announcement_info> announcement_list
        {
            get
            {
                return this._announcement_list;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Holds a single required int. A hide of 1 encodes as 08 01, and a hide of 0 is still sent as
    /// 08 00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ls2c_hide")]
    public class ls2c_hide : global::ProtoBuf.IExtensible
    {
        private int _hide;
        private global::ProtoBuf.IExtension extensionObject;
        
        public ls2c_hide()
        {
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="hide", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int hide
        {
            get
            {
                return this._hide;
            }
            set
            {
                this._hide = value;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Unlike ls2c_hide, its one field is optional with DefaultValue(0). A pay_type of 0 therefore
    /// gives an empty body, and a reader that finds no tag 1 leaves pay_type at 0, so a sent 0 and
    /// an unsent field look the same.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ls2c_pay_type")]
    public class ls2c_pay_type : global::ProtoBuf.IExtensible
    {
        private int _pay_type;
        private global::ProtoBuf.IExtension extensionObject;
        
        public ls2c_pay_type()
        {
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="pay_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(0)]
        public int pay_type
        {
            get
            {
                return this._pay_type;
            }
            set
            {
                this._pay_type = value;
            }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Has no members. Through Send it becomes an 8-byte frame holding a length field of 4 plus the
    /// code, the smallest frame Send produces.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2ls_heart")]
    public class c2ls_heart : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        
        public c2ls_heart()
        {
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
