/*
 * Protobuf message for one award box: its id, a liveness value and the list of award items, as
 * fields 1 to 3.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ProtoNetWorkMessage
{
    [global::System.Serializable, ProtoContract(Name = @"box_awards_info")]
    public class box_awards_info : IExtensible
    {
        public box_awards_info() { }

        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _liveness = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"liveness", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int liveness
        {
            get { return _liveness; }
            set { _liveness = value; }
        }

        /// <summary>
        /// Read-only list created empty with the object; protobuf-net adds each repeated
        /// activity_item to it while reading, so it is never null and is filled with Add rather
        /// than assigned.
        /// </summary>
        private readonly List<activity_item> _awards = new List<activity_item>();
        [ProtoMember(3, Name = @"awards", DataFormat = DataFormat.Default)]
        public List<activity_item> awards
        {
            get { return _awards; }
        }

        /// <summary>
        /// Keeps unnamed fields so they survive a read and write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
