/*
 * Enumerates the two record kinds as protobuf enum values 1 and 2; no member has the value 0.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"lucky_record_type")]
    public enum lucky_record_type
    {
        [ProtoEnum(Name = @"LUCKY_RECORD_PERSONAL", Value = 1)]
        LUCKY_RECORD_PERSONAL = 1,
        [ProtoEnum(Name = @"LUCKY_RECORD_FULL_SERVER", Value = 2)]
        LUCKY_RECORD_FULL_SERVER = 2,
    }
}
