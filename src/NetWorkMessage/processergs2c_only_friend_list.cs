/*
 * Rebuilds TeamManager.m_myFriends from the server's friend list, copying six fields of each entry
 * into a new TeamMemberInfo. It then opens the team UI on the MyFriends tab.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class processergs2c_only_friend_list : ProcesserBase<gs2c_only_friend_list, processergs2c_only_friend_list>
    {
        public const int ID = 22024;
        public processergs2c_only_friend_list()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The list is cleared first so entries from an earlier reply do not pile up with the
            // new ones. An empty friend_list leaves the list empty, but the tab still opens.
            SingleInstance<TeamManager>.instance.m_myFriends.Clear();
            foreach (var item in m_ProtoObj.friend_list)
            {
                TeamMemberInfo temp = new TeamMemberInfo();
                temp.m_memberID = item.player_id;
                temp.m_name = item.name;
                temp.m_level = item.level;
                temp.m_leagueName = item.league_name;
                temp.m_fight = item.fight;
                temp.m_career = item.career;
                SingleInstance<TeamManager>.instance.m_myFriends.Add(temp);
            }
            SingleInstance<UIManager>.instance.OpenUI<UITeam>(PanelShowStyle.Nomal).OpenPanel(TabType.MyFriends);

        }
    }
}
