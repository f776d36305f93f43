/*
 * Declares a protobuf-net message with no fields, so only its type conveys the request; absent
 * extension data its serialized body is empty.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_lucky_turntable_end")]
    public class c2gs_lucky_turntable_end : IExtensible
    {
        public c2gs_lucky_turntable_end() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
