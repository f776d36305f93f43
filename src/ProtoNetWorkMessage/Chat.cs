/*
 * Declares protobuf-net message contracts in which one small element type, chat_system, is
 * repeated inside gs2c_chat_system, next to a message of required position fields and several
 * pairs of classes that share a name stem. Three classes declare no fields, so they serialize to
 * zero bytes unless unknown fields were captured. Each class keeps its own extension holder so
 * fields it does not declare survive a read and rewrite. There is no shared state between classes
 * and no required call order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// Both fields are optional with defaults, so an element with language_id 0 and an empty
    /// common_str writes no bytes of its own, yet still counts as one entry when repeated inside
    /// gs2c_chat_system.
    /// </summary>
    [ProtoContract(Name="chat_system")]
    [Serializable]
    public class chat_system : IExtensible
    {
        [ProtoMember(1, IsRequired=false, Name="language_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int language_id
        {
            get
            {
                return this._language_id;
            }
            set
            {
                this._language_id = value;
            }
        }
        
        /// <summary>
        /// DefaultValue("") means an empty string is skipped on writing, and because the field
        /// starts as string.Empty an absent value reads back empty rather than null.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="common_str", DataFormat=DataFormat.Default), DefaultValue("")]
        public string common_str
        {
            get
            {
                return this._common_str;
            }
            set
            {
                this._common_str = value;
            }
        }
        
        private int _language_id;
        private string _common_str = string.Empty;
        private IExtension extensionObject;
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name="gs2c_chat_system")]
    [Serializable]
    public class gs2c_chat_system : IExtensible
    {
        /// <summary>
        /// The first three fields are required and always written, even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="display_type", DataFormat=DataFormat.TwosComplement)]
        public int display_type
        {
            get
            {
                return this._display_type;
            }
            set
            {
                this._display_type = value;
            }
        }
        

        [ProtoMember(2, IsRequired=true, Name="channel_id", DataFormat=DataFormat.TwosComplement)]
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
        

        [ProtoMember(3, IsRequired=true, Name="code", DataFormat=DataFormat.TwosComplement)]
        public int code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }

        /// <summary>
        /// Each chat_system becomes its own length-delimited entry under tag 22, kept in order: one
        /// element with language_id 5 and an empty common_str is 22 02 08 05, and an element with
        /// both fields at their defaults is 22 00.
        /// </summary>
        [ProtoMember(4, Name="args", DataFormat=DataFormat.Default)]
        public List<chat_system> args
        {
            get
            {
                return this._args;
            }
        }
        
        /// <summary>
        /// Created up front so protobuf-net can append while reading and the getter never returns
        /// null.
        /// </summary>
        private readonly List<chat_system> _args = new List<chat_system>();
        private int _display_type;
        private int _channel_id;
        private int _code;
        private IExtension extensionObject;
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Seven required fields, so each one is written every time; its two strings start null here,
    /// unlike the strings in chat_system and gs2c_obtain_voice_host, which start empty.
    /// </summary>
    [ProtoContract(Name="gs2c_chat_rescue")]
    [Serializable]
    public class gs2c_chat_rescue : IExtensible
    {
        [ProtoMember(1, IsRequired=true, Name="name", DataFormat=DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="map_data_id", DataFormat=DataFormat.TwosComplement)]
        public int map_data_id
        {
            get
            {
                return this._map_data_id;
            }
            set
            {
                this._map_data_id = value;
            }
        }
        
        [ProtoMember(3, IsRequired=true, Name="line_id", DataFormat=DataFormat.TwosComplement)]
        public int line_id
        {
            get
            {
                return this._line_id;
            }
            set
            {
                this._line_id = value;
            }
        }

        /// <summary>
        /// Plain 32-bit varints under TwosComplement: values 0 to 127 take one byte after the tag,
        /// while any negative coordinate takes ten.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="x", DataFormat=DataFormat.TwosComplement)]
        public int x
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        [ProtoMember(5, IsRequired=true, Name="y", DataFormat=DataFormat.TwosComplement)]
        public int y
        {
            get
            {
                return this._y;
            }
            set
            {
                this._y = value;
            }
        }

        [ProtoMember(6, IsRequired=true, Name="triangle_index", DataFormat=DataFormat.TwosComplement)]
        public int triangle_index
        {
            get
            {
                return this._triangle_index;
            }
            set
            {
                this._triangle_index = value;
            }
        }

        [ProtoMember(7, IsRequired=true, Name="kill_name", DataFormat=DataFormat.Default)]
        public string kill_name
        {
            get
            {
                return this._kill_name;
            }
            set
            {
                this._kill_name = value;
            }
        }

        private string _name;
        private int _map_data_id;
        private int _line_id;
        private int _x;
        private int _y;
        private int _triangle_index;
        private string _kill_name;
        
        /// <summary>
        /// Same lazily created holder as in the other classes; it is the only state an instance
        /// keeps besides its seven fields.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// No declared fields: an instance serializes to zero bytes unless unknown fields were captured
    /// into its extension holder, and those are written back as they came.
    /// </summary>
    [ProtoContract(Name="c2gs_get_voice_host_state")]
    [Serializable]
    public class c2gs_get_voice_host_state : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name="gs2c_get_voice_host_state")]
    [Serializable]
    public class gs2c_get_voice_host_state : IExtensible
    {
        [ProtoMember(1, IsRequired=true, Name="state", DataFormat=DataFormat.TwosComplement)]
        public int state
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }
        
        private int _state;
        private IExtension extensionObject;
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name="c2gs_obtain_voice_host")]
    [Serializable]
    public class c2gs_obtain_voice_host : IExtensible
    {
        private IExtension extensionObject;
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// ret_code is always written, while host_name and state are dropped when empty or 0, so the
    /// shortest encoding, for ret_code 0, is just 08 00.
    /// </summary>
    [ProtoContract(Name="gs2c_obtain_voice_host")]
    [Serializable]
    public class gs2c_obtain_voice_host : IExtensible
    {
        [ProtoMember(1, IsRequired=true, Name="ret_code", DataFormat=DataFormat.TwosComplement)]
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
        
        [ProtoMember(2, IsRequired=false, Name="host_name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string host_name
        {
            get
            {
                return this._host_name;
            }
            set
            {
                this._host_name = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int state
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }
        
        private int _ret_code;
        private int _state;
        private string _host_name = string.Empty;
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name="c2gs_cancel_voice_host")]
    [Serializable]
    public class c2gs_cancel_voice_host : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Shares field 1 and field 2 with gs2c_obtain_voice_host but lacks state, so when this class
    /// reads a state field 3 it keeps that field in the extension holder instead of dropping it.
    /// </summary>
    [ProtoContract(Name="gs2c_cancel_voice_host")]
    [Serializable]
    public class gs2c_cancel_voice_host : IExtensible
    {
        [ProtoMember(1, IsRequired=true, Name="ret_code", DataFormat=DataFormat.TwosComplement)]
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
        
        [ProtoMember(2, IsRequired=false, Name="host_name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string host_name
        {
            get
            {
                return this._host_name;
            }
            set
            {
                this._host_name = value;
            }
        }
        
        private int _ret_code;
        private string _host_name = string.Empty;
        private IExtension extensionObject;
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
