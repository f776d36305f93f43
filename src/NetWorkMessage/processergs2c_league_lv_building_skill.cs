/*
 * Applies a league skill upgrade. Every entry in GuildInfo.m_skillInfos whose id equals old_id is
 * replaced by a new PerBonusData built from new_id. The player's devote is then set from the
 * message and Guild_FightGround_Ref is raised.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class processergs2c_league_lv_building_skill : ProcesserBase<gs2c_league_lv_building_skill, processergs2c_league_lv_building_skill>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_REQ_LEAGUE_SKILL;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            for (int i = 0; i < SingleInstance<GuildInfo>.instance.m_skillInfos.Count  ; i++)
            {
                // The loop does not stop at the first match, so every entry with old_id is
                // replaced. With no match the list stays as it was, but devote and the event still
                // follow.
                if (SingleInstance<GuildInfo>.instance.m_skillInfos[i].id == m_ProtoObj.old_id)
                {
                    PerBonusData tData = new PerBonusData(m_ProtoObj.new_id );
                    
                    SingleInstance<GuildInfo>.instance.m_skillInfos[i] = tData;
                }
            }
            
            SingleInstance<GuildInfo>.instance.m_roleDevote = m_ProtoObj.devote;

            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_FightGround_Ref );
        }
    }
}
