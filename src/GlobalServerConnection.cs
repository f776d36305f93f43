/*
 * Socket connection to the global server that queues login-service success or failure callbacks
 * onto ActionList, requests the announcement once connected, and sends heartbeats from HeartTest.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
using UnityEngine;
using NetWork;

public class GlobalServerConnection : SocketClientConnection
{
    protected override void HeartTest()
    {
        // During role choice, role creation and gameplay no heartbeat is sent here; m_sleepTime is
        // set to 2000 instead.
        if (SingleInstance<GameStateMachine>.instance.GetState().KindOf(GameStateEnum.Choice_Role) ||
            SingleInstance<GameStateMachine>.instance.GetState().KindOf(GameStateEnum.Create_Role) ||
            SingleInstance<GameStateMachine>.instance.GetState().KindOf(GameStateEnum.Game_Play))
        {
            m_sleepTime = 2000;
            return;
        }
        c2ls_heart heart = new c2ls_heart();
        Send(heart, GameCode.CMD_C2LS_Heart);
    }

    protected override void ConnectSucceed()
    {
        DebugHelper.Log(DebugTypeEnum.NetWork, "全局服务器连接成功", true);

        // Queued on ActionList rather than called here, so the handler runs wherever ActionList is
        // drained.
        SingleInstance<ActionList>.instance.Add(NetworkHelper.LoginServiceConnectionSuccessful);

        c2ls_announcement announcement = new c2ls_announcement();
        // The announcement request goes through the GlobalServer singleton, which logs it and
        // hands it back to its worker.
        SingleInstance<GlobalServer>.instance.Send(announcement, GameCode.CMD_C2LS_Announcement);
    }

    protected override void ConnectFail()
    {
        DebugHelper.Log(DebugTypeEnum.NetWork, "全局服务器连接失败", true);

        SingleInstance<ActionList>.instance.Add(NetworkHelper.LoginServiceConnectionFailed);
    }

    protected override string GetConnectType()
    {
        return "GlobalServer";
    }

}
