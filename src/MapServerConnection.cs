/*
 * Socket connection for the game server whose success and failure handlers log the outcome and
 * queue the matching game-service callback onto ActionList; it reports its type as MapServer.
 */
using NetWork;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
using UnityEngine;

public class MapServerConnection : SocketClientConnection
{
    protected override void ConnectSucceed()
    {
        DebugHelper.Log(DebugTypeEnum.NetWork, "游戏服务器连接成功", true);

        SingleInstance<ActionList>.instance.Add(NetworkHelper.GameServiceConnectionSuccessful);
    }

    protected override void ConnectFail()
    {
        DebugHelper.Log(DebugTypeEnum.NetWork, "游戏服务器连接失败", true);

        SingleInstance<ActionList>.instance.Add(NetworkHelper.GameServiceConnectionFailed);
    }

    protected override string GetConnectType()
    {
        return "MapServer";
    }

}
