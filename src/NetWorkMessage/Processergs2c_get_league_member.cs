/*
 * Stores the received league member list in GuildInfo, raises Guild_Ref_Member so member views
 * redraw from it, and then closes the UIHoldOn waiting panel.
 */
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_get_league_member : ProcesserBase<gs2c_get_league_member, Processergs2c_get_league_member>
    {
        public const int ID = 29008;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<GuildInfo>.instance.SetMemberInfo(m_ProtoObj);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Ref_Member);
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIHoldOn>(PanelShowStyle.Nomal);
        }
    }
}
