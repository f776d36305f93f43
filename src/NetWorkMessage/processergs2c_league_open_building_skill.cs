/*
 * Hands the message's skill_ids list to GuildInfo.InitSkillInfo, then raises
 * Guild_FightGround_Ref. The skill upgrade handler raises this same event after it swaps entries
 * in m_skillInfos.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class processergs2c_league_open_building_skill : ProcesserBase<gs2c_league_open_building_skill, processergs2c_league_open_building_skill>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_REQ_LEAGUE_FIGHTGROUND;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            SingleInstance<GuildInfo>.instance.InitSkillInfo(m_ProtoObj.skill_ids );

            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_FightGround_Ref );

        }
    }
}
