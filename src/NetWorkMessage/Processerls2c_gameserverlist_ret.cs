/*
 * Handles the login server's game server list. The waiting panel is closed first. In manual login
 * the list is loaded into ServerDataManager. The state machine then moves to the recent-server
 * screen when a server is already chosen, and to server selection otherwise. In auto-login the
 * list is not stored, and the client at once asks to enter Game.m_serverID.
 */
using UnityEngine;
using lcc;
using ProtoNetWorkMessage;
using DebugHelper = UnityCommon.DebugTools.DebugHelper;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
	public class Processerls2c_gameserverlist_ret : ProcesserBase<ls2c_gameserverlist_ret, Processerls2c_gameserverlist_ret>
	{
		public const int ID = 10006;	
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            NetworkHelper.CloseHoldOn();
            if (!Game.m_autoLogin)
            {
                SingleInstance.SingleInstance<ServerDataManager>.instance.Init(m_ProtoObj);
                // choiceServer, read after Init, decides which screen comes next.
                if (SingleInstance.SingleInstance<ServerDataManager>.instance.choiceServer != null)
                {
                    SingleInstance.SingleInstance<GameStateMachine>.instance.NextState(new GS_RecentServer());
                }
                else
                {
                    SingleInstance.SingleInstance<GameStateMachine>.instance.NextState(new GS_ChoieServer());
                }
            }
            else
            {
                // Auto-login skips both screens by sending the selection request directly with the
                // saved server id.
                ProtoNetWorkMessage.c2ls_request_sel_gameserver _protoObj = new ProtoNetWorkMessage.c2ls_request_sel_gameserver();
                _protoObj.server_id = Game.m_serverID;
                SingleInstance.SingleInstance<GlobalServer>.instance.Send(_protoObj, GameCode.CMD_C2LS_RequestSelGameServer);
            }
		}


	}
}
