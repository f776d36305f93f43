/*
 * Button handlers for the team window's left tabs. MyTeamClick and TeamRequestClick switch tabs
 * locally by raising Team_Show with index 0 or 3. NearTeamClick, NearPlayerClick and FriendClick
 * only send server requests and change no tab here.
 */
using ProtoNetWorkMessage;
using UnityEngine;
using SingleInstance;

public class TeamButton : MonoBehaviour
{
    public void MyTeamClick()
    {
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.Team_Show, 0);
    }

    public void NearTeamClick()
    {
        // m_infoType is set to 0 in step with the request's type 0, scoped to the map the player
        // is currently on.
        SingleInstance<TeamManager>.instance.m_infoType = 0;
        c2gs_team_info_list sendInfo = new c2gs_team_info_list();
        sendInfo.type = 0;
        sendInfo.map_data_id = SingleInstance<GameGlobalData>.instance.mapData.m_mapID;
        SingleInstance<MapServer>.instance.Send<c2gs_team_info_list>(sendInfo, GameCode.cmd_c2gs_team_info_list);
    }

    public void NearPlayerClick()
    {
        c2gs_same_map_playerlist sendInfo = new c2gs_same_map_playerlist();
        SingleInstance<MapServer>.instance.Send<c2gs_same_map_playerlist>(sendInfo, GameCode.cmd_c2gs_same_map_playerlist);
    }

    public void TeamRequestClick()
    {
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.Team_Show, 3);
    }

    public void FriendClick()
    {
        c2gs_only_friend_list sendInfo = new c2gs_only_friend_list();
        SingleInstance<MapServer>.instance.Send<c2gs_only_friend_list>(sendInfo, GameCode.cmd_c2gs_only_friend_list);
    }
}
