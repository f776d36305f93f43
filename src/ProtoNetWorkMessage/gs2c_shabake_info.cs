/*
 * Its only field is a repeated list of shabake_league_info at tag 1. The list is readonly and
 * allocated with the instance, so readers can iterate it without a null check even when nothing
 * was sent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_shabake_info")]
    public class gs2c_shabake_info : IExtensible
    {
        public gs2c_shabake_info() { }

        private readonly List<shabake_league_info> _infos = new List<shabake_league_info>();
        [ProtoMember(1, Name = @"infos", DataFormat = DataFormat.Default)]
        public List<shabake_league_info> infos
        {
            get { return _infos; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
