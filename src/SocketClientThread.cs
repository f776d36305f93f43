/*
 * Declares SocketClientThread, a ThreadBase over SocketClientConnection, and SocketClientInstance,
 * a singleton holder typed on that thread.
 */
using NetWork;
using UnityCommon.DebugTools;

public class SocketClientInstance : SingleInstance.SingleInstance<SocketClientThread>
{
    public SocketClientInstance()
    {
    }
}

public class SocketClientThread : ThreadBase<SocketClientConnection>
{
    public SocketClientThread()
    {
    }
}
