/*
 * Serializers write a value to a ProtoWriter and read one from a ProtoReader, reporting their
 * expected type.
 */
using System;
using ProtoBuf.Meta;//
namespace ProtoBuf.Serializers
{
    internal interface IProtoSerializer
    {
        Type ExpectedType { get; }
        void Write(object value, ProtoWriter dest);
        object Read(object value, ProtoReader source);
        bool RequiresOldValue { get; }
        bool ReturnsValue { get; }
    }
    /// <summary>
    /// Type-level serializers also create instances and run callbacks per TypeModel.CallbackType.
    /// </summary>
    interface IProtoTypeSerializer : IProtoSerializer
    {
        bool HasCallbacks(TypeModel.CallbackType callbackType);
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
    }
}
