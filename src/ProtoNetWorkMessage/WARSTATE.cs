/*
 * Protobuf enum whose one value, WARSTATE_GARBLER, is sent as 1.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"WARSTATE")]
    public enum WARSTATE
    {
        [ProtoEnum(Name = @"WARSTATE_GARBLER", Value = 1)]
        WARSTATE_GARBLER = 1,
    }
}
