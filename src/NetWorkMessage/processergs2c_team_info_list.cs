/*
 * Routes a team list according to TeamManager.m_infoType. A value of 0 adds the teams as near
 * teams and opens the NearTeam tab. Any other value sends the list to Team_InfoSee listeners
 * instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class processergs2c_team_info_list : ProcesserBase<gs2c_team_info_list, processergs2c_team_info_list>
    {
        public const int ID = 23020;
        public processergs2c_team_info_list()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // m_infoType is only read here, not set, so whatever requested the list must set it
            // beforehand to choose the path.
            if (SingleInstance<TeamManager>.instance.m_infoType == 0)
            {
                SingleInstance<TeamManager>.instance.AddNearTeam(m_ProtoObj.team_info_list);

                SingleInstance<UIManager>.instance.OpenUI<UITeam>(PanelShowStyle.Nomal).OpenPanel(TabType.NearTeam); ;
            }
            else
            {
                SingleInstance<UIEventManager>.instance.OnEvent<IList<gs2c_team_info>>(UIEventEnum.Team_InfoSee, m_ProtoObj.team_info_list); ;
            }
        }
    }
}
