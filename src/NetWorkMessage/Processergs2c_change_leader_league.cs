/*
 * Applies a league leader change. GuildInfo records the change along with the new leader's id and
 * name. Then, if the main character has a control with a bound object, the local player's league
 * role is updated and the bound object is given the guild name again. Only the new and the old
 * leader are affected; any other player's role is left as it was.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_change_leader_league : ProcesserBase<gs2c_change_leader_league, Processergs2c_change_leader_league>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_CHANGE_LEADER_LEAGUE;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            UIGuild tUI = SingleInstance<UIManager>.instance.GetUI<UIGuild>();

            SingleInstance<GuildInfo>.instance.SetChangeLeader(m_ProtoObj );

            #region 刷行会相关要刷的东西
            SingleInstance<GuildInfo>.instance.m_leaderId = m_ProtoObj.new_leader_id;
            SingleInstance<GuildInfo>.instance.m_leaderName = m_ProtoObj.new_leader_name;


            #endregion


            // Both m_control and m_bind must exist before ChangeLeague is called; if either is
            // missing, the role field is not touched either.
            if (null != SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control
                && null != SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_bind)
            {
                // The new leader gets role 2 and the old leader gets role 0; ChangeLeague reads
                // GuildInfo.m_name after the leader fields above have been set.
                if (Helpers.playerData.m_info.m_ID == m_ProtoObj.new_leader_id)
                {
                    Helpers.playerData.m_info.m_leagueRole = 2;
                    SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_bind.ChangeLeague(SingleInstance<GuildInfo>.instance.m_name);
                }
                else if (Helpers.playerData.m_info.m_ID == m_ProtoObj.old_leader_id)
                {
                    Helpers.playerData.m_info.m_leagueRole = 0;
                    SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_bind.ChangeLeague(SingleInstance<GuildInfo>.instance.m_name);
                }
            }
        }

       
    }
}
