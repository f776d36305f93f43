/*
 * Records server time, works out the displayed ping and marks a heartbeat as received.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_servertime : ProcesserBase<ProtoNetWorkMessage.gs2c_servertime, Processergs2c_servertime>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_servertime;

        public Processergs2c_servertime() { }

        public override void process()
        {
            WinMain.instance.ServerTime = m_ProtoObj.servertime;
            // The ping is servertime divided by 1000, minus PingValue; for example, servertime
            // 5000 with PingValue 3 gives 2.
            WinMain.instance.GamePing = m_ProtoObj.servertime / 1000 - WinMain.instance.PingValue;
            UIEventManager.instance.OnEvent<long>(UIEventEnum.PingValue, WinMain.instance.GamePing);
            // Every server-time message also counts as a heartbeat for NetworkCheck.
            NetworkCheck.instance.ReceiveHeartbeat();
        }
    }
}
