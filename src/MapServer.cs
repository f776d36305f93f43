/*
 * Thread-based front for the game map server, reached through a shared singleton. It forwards
 * connects, disconnects and sends to the MapServerConnection worker when one exists.
 */
using ProtoBuf;
using ProtoNetWorkMessage;
using UnityEngine;

public class MapServer : ThreadBase<MapServerConnection>
{
    public static MapServer instance { get { return SingleInstance.SingleInstance<MapServer>.instance; } }
    public void Send<T>(T data, GameCode codeID) where T : IExtensible
    {
        if (m_worker != null)
        {
            m_worker.Send(data, codeID);
        }
    }

    public void ConnectionServer(string IPString, int port)
    {
        if (m_worker != null)
        {
            m_worker.ConnectServer(IPString, port);
        }
    }

    public void DisConnect()
    {
        if (m_worker != null)
        {
            m_worker.UnInitAfterWork();
        }
    }

    /// <summary>
    /// Reads m_worker without a null check, so a worker must exist before calling.
    /// </summary>
    public bool IsConnected()
    {
        return m_worker.IsConnected();
    }

    /// <summary>
    /// Logs the message at error level before handing it to the worker's immediate send path.
    /// </summary>
    public void ImmediatelySend(IExtensible data, GameCode codeID)
    {
        Debug.LogError(data.GetType().Name + " : " + data.ToString());
        if (m_worker != null)
        {
            m_worker.ImmediatelySend(data, codeID);
        }
    }
}
