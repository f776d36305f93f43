/*
 * Defines the c2gs_get_league_member_for_team protobuf-net contract, which has no fields, so an
 * instance serializes to an empty body unless unknown-field data was retained.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"c2gs_get_league_member_for_team")]
    public class c2gs_get_league_member_for_team : IExtensible
    {
        public c2gs_get_league_member_for_team() { }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
