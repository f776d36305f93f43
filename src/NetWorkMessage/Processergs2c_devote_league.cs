/*
 * Applies a league donation result. The fund is overwritten every time. A nonzero devote also
 * updates the player's devote totals, posts message text 70160, adds one to m_devote, updates tips
 * and closes the give panel. Guild_Ref_Info is raised either way.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_devote_league : ProcesserBase<gs2c_devote_league, Processergs2c_devote_league>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_GIVE_DEVOTE_LEAGUE;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            SingleInstance<GuildInfo>.instance.m_fund = m_ProtoObj.league_fund;

            // When devote is 0 this branch is skipped, so the devote fields and m_devote keep
            // their previous values.
            if (m_ProtoObj.devote != 0)
            {
                SingleInstance<GuildInfo>.instance.m_roleDevote = m_ProtoObj.devote;
                SingleInstance<GuildInfo>.instance.m_roleTotalDevote = m_ProtoObj.total_devote;

                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<LanguageManager>.instance.GetValueById(70160));

                SingleInstance<GuildInfo>.instance.m_devote++;

                SingleInstance<TipsManager>.instance.GetGuildDevoteRe();

                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Close_Give);
            }
           
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Ref_Info);
        }
    }
}
