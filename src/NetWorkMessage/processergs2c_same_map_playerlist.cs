/*
 * Rebuilds TeamManager.m_nearPlayers from the same-map player list, copying six fields of each
 * entry into a new TeamMemberInfo. It then opens the team UI on the NearPlayers tab.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class processergs2c_same_map_playerlist : ProcesserBase<gs2c_same_map_playerlist, processergs2c_same_map_playerlist>
    {
        public const int ID = 22026;
        public processergs2c_same_map_playerlist()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The list is cleared first so it holds only this reply's players. With an empty reply
            // the tab opens on an empty list.
            SingleInstance<TeamManager>.instance.m_nearPlayers.Clear();
            foreach (var item in m_ProtoObj.samemap_player_list)
            {
                TeamMemberInfo temp = new TeamMemberInfo();
                temp.m_memberID = item.player_id;
                temp.m_name = item.name;
                temp.m_level = item.level;
                temp.m_leagueName = item.league_name;
                temp.m_fight = item.fight;
                temp.m_career = item.career;
                SingleInstance<TeamManager>.instance.m_nearPlayers.Add(temp);
            }
            SingleInstance<UIManager>.instance.OpenUI<UITeam>(PanelShowStyle.Nomal).OpenPanel(TabType.NearPlayers);
        }
    }
}
