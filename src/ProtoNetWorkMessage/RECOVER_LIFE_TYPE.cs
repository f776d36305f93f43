/*
 * Protobuf enum whose one value, TYPE_SAVE, is sent as 1.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"RECOVER_LIFE_TYPE")]
    public enum RECOVER_LIFE_TYPE
    {
        [ProtoEnum(Name = @"TYPE_SAVE", Value = 1)]
        TYPE_SAVE = 1,
    }
}
