/*
 * Stores the league application list from the message in GuildInfo and raises Guild_Ref_Apply so
 * views redraw. It then closes the UIHoldOn wait panel and lets TipsManager update through
 * GetGuildApplyInfoRe.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_open_apply_league : ProcesserBase<gs2c_open_apply_league, Processergs2c_open_apply_league>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_OPEN_APPLY_LEAGUE;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // SetApplyInfo runs before the event, so listeners see the new list.
            SingleInstance<GuildInfo>.instance.SetApplyInfo(m_ProtoObj);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Ref_Apply);
            SingleInstance<UIManager>.instance.CloseUI<UIHoldOn>(PanelShowStyle.Nomal );
            SingleInstance<TipsManager>.instance.GetGuildApplyInfoRe();
        }
    }
}
