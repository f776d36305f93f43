/*
 * Loads league details into GuildInfo, then raises Guild_Init_Info followed by Guild_Ref_Info. The
 * data is updated before either event, so both sets of listeners see the new values.
 */
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_get_league_info : ProcesserBase<gs2c_get_league_info, Processergs2c_get_league_info>
    {
        public const int ID = 29006;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<GuildInfo>.instance.InitInfo(m_ProtoObj);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Init_Info);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Ref_Info);
        }
    }
}
