/*
 * Declares enum_reconnect_ret_code with one member, RECONNECT_RET_SUCCESS, written as 0.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"enum_reconnect_ret_code")]
    public enum enum_reconnect_ret_code
    {
        [ProtoEnum(Name = @"RECONNECT_RET_SUCCESS", Value = 0)]
        RECONNECT_RET_SUCCESS = 0,
    }
}
