/*
 * Adds the received league entries to GuildFindInfoManager, raises Guild_Find_Ref so the find
 * panel redraws from them, and then closes the UIHoldOn waiting panel.
 */
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_get_league_list : ProcesserBase<gs2c_get_league_list, Processergs2c_get_league_list>
    {
        public const int ID = 29002;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<GuildFindInfoManager>.instance.AddGuildInfo(m_ProtoObj);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Find_Ref);
            SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIHoldOn>(PanelShowStyle.Nomal);
        }
    }
}
