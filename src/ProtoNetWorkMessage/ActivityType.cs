/*
 * Protobuf enum of activity kinds; ACTIVITY_CMSW travels as 1.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"ActivityType")]
    public enum ActivityType
    {
        [ProtoEnum(Name = @"ACTIVITY_CMSW", Value = 1)]
        ACTIVITY_CMSW = 1,
    }
}
