/*
 * Protobuf enum contract that declares no named values.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"LangS")]
    public enum LangS
    {
    }
}
