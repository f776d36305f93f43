/*
 * Runs a pooled scheme of message handlers. Each handler derives from ProcesserBase, whose static
 * builder hands out instances from a MessagePool. A handler is filled by Create from a stream with
 * protobuf-net, then run by process, then returned to the pool by Release. Release relies on
 * GetBuilder and a builder Create call having already set up m_builder and its m_pool.
 */
using System.IO;
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public abstract class MessageBase
    {
        public abstract void process();
        public abstract void Create(MemoryStream stream);
        public abstract void Release();
        public abstract class Builder
        {
            public abstract MessageBase Create();
        }
    }
    public class MessageBuilder<T> : MessageBase.Builder where T : MessageBase, new()
    {
        public MessagePool<T> m_pool;
        public override MessageBase Create()
        {
            if (null == m_pool)
            {
                m_pool = new MessagePool<T>();
            }
            return m_pool.Spawn();
        }
        public void Release(T message)
        {
            m_pool.Free(message);
        }
    }
    public abstract class ProcesserBase<T, U> : MessageBase where U : MessageBase, new()
    {
        /// <summary>
        /// Because it is static on a generic class, there is one builder for each T and U pair,
        /// shared by every instance of that handler.
        /// </summary>
        public static MessageBuilder<U> m_builder;
        public T m_ProtoObj;
        public static MessageBuilder<U> GetBuilder()
        {
            if (ProcesserBase<T, U>.m_builder == null)
            {
                m_builder = new MessageBuilder<U>();
            }
            return m_builder;
        }
        /// <summary>
        /// Replaces m_ProtoObj with a newly deserialized object read from the stream's current
        /// position, so a reused pooled instance does not keep the previous message.
        /// </summary>
        public override void Create(MemoryStream stream)
        {
            m_ProtoObj = ProtoBuf.Serializer.Deserialize<T>(stream);

        }
        public override void Release()
        {
            ProcesserBase<T, U>.m_builder.m_pool.Free(this as U);
        }
    }
}
