/*
 * Protobuf enum of answer options: agree, refuse, agree to all and refuse all.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"OPT_TYPE")]
    public enum OPT_TYPE
    {
        /// <summary>
        /// Numbering starts at 1, so 0 names no option.
        /// </summary>
        [ProtoEnum(Name = @"OPT_TYPE_AGREE", Value = 1)]
        OPT_TYPE_AGREE = 1,
        [ProtoEnum(Name = @"OPT_TYPE_REFUSE", Value = 2)]
        OPT_TYPE_REFUSE = 2,
        [ProtoEnum(Name = @"OPT_TYPE_AGREE_ALL", Value = 3)]
        OPT_TYPE_AGREE_ALL = 3,
        [ProtoEnum(Name = @"OPT_TYPE_REFUSE_ALL", Value = 4)]
        OPT_TYPE_REFUSE_ALL = 4,
    }
}
