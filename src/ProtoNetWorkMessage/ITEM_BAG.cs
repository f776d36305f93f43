/*
 * Protobuf enum choosing an item container: PackageBag is sent as 1, WareHouse as 2.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"ITEM_BAG")]
    public enum ITEM_BAG
    {
        [ProtoEnum(Name = @"PackageBag", Value = 1)]
        PackageBag = 1,
        [ProtoEnum(Name = @"WareHouse", Value = 2)]
        WareHouse = 2,
    }
}
