/*
 * Handles the league creation reply. GuildInfo is filled from the message first, and only then is
 * Guild_Create_Sus raised, so listeners read the new league data.
 */
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_create_league : ProcesserBase<gs2c_create_league, Processergs2c_create_league>
    {
        public const int ID = 29004;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<GuildInfo>.instance.InitInfo(m_ProtoObj);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Create_Sus);
        }
    }
}
