/*
 * Protobuf enum of fight award states: FIGHTAWARD_NONE goes on the wire as 0, FIGHTAWARD_HAVED as
 * 2.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"FIGHTAWARD")]
    public enum FIGHTAWARD
    {
        [ProtoEnum(Name = @"FIGHTAWARD_NONE", Value = 0)]
        FIGHTAWARD_NONE = 0,
        [ProtoEnum(Name = @"FIGHTAWARD_HAVED", Value = 2)]
        FIGHTAWARD_HAVED = 2,
    }
}
