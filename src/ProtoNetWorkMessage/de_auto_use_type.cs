/*
 * Declares enum de_auto_use_type with one member, DE_USE_NONE, sent as 0.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"de_auto_use_type")]
    public enum de_auto_use_type
    {
        [ProtoEnum(Name = @"DE_USE_NONE", Value = 0)]
        DE_USE_NONE = 0,
    }
}
