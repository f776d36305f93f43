/*
 * Protobuf enum of package kinds, with ITEM_PACKAGE sent as 0 and ITEM_PACKAGE_BIND as 1.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"ItemPackageEnum")]
    public enum ItemPackageEnum
    {
        [ProtoEnum(Name = @"ITEM_PACKAGE", Value = 0)]
        ITEM_PACKAGE = 0,
        [ProtoEnum(Name = @"ITEM_PACKAGE_BIND", Value = 1)]
        ITEM_PACKAGE_BIND = 1,
    }
}
