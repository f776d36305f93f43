/*
 * Thread-based front for the global server connection, reached through a shared singleton. It
 * forwards sending, connecting and disconnecting to the GlobalServerConnection worker only when
 * one exists, and Send logs each message first.
 */
using ProtoBuf;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;
using UnityEngine;

public class GlobalServer : ThreadBase<GlobalServerConnection>
{
    public static GlobalServer instance { get { return SingleInstance.SingleInstance<GlobalServer>.instance; } }
    public void Send(IExtensible data, GameCode codeID)
    {
        DebugHelper.Log(DebugTypeEnum.Message, data.GetType().Name + " : " + data.ToString(), true);

        if (m_worker != null)
        {
            m_worker.Send(data, codeID);
        }
    }

    public void DisConnect()
    {
        if (m_worker != null)
        {
            m_worker.UnInitAfterWork();
        }
    }

    public void ConnectionServer(string IPString, int port)
    {
        DebugHelper.Log(DebugTypeEnum.Defalut, string.Format("connection ip:{0},port:{1}", IPString, port), true);

        if (m_worker != null)
        {
            m_worker.ConnectServer(IPString, port);
        }
    }

    /// <summary>
    /// Reads m_worker without a null check, so a worker must exist before calling.
    /// </summary>
    public bool IsConnected()
    {
        return m_worker.IsConnected();
    }
}
