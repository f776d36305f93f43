/*
 * Protocol Buffers contract carrying two ints, wave as field 1 and type as field 2, both plain
 * varints.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"gs2c_team_copy_wave")]
    public class gs2c_team_copy_wave : IExtensible
    {
        public gs2c_team_copy_wave() { }

        /// <summary>
        /// A zero wave equals the DefaultValue, so protobuf-net omits it and a reader cannot tell
        /// zero from absent.
        /// </summary>
        private int _wave = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"wave", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int wave
        {
            get { return _wave; }
            set { _wave = value; }
        }

        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Keeps fields this class does not declare so they survive a read-then-write round trip;
        /// it is created only when asked for.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
