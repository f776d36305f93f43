/*
 * Protobuf enum PRE_COPY_MAP_TYPE, with PCMT_DEFAULT sent as 0 and PCMT_CHARBACK as 1.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"PRE_COPY_MAP_TYPE")]
    public enum PRE_COPY_MAP_TYPE
    {
        [ProtoEnum(Name = @"PCMT_DEFAULT", Value = 0)]
        PCMT_DEFAULT = 0,
        [ProtoEnum(Name = @"PCMT_CHARBACK", Value = 1)]
        PCMT_CHARBACK = 1,
    }
}
