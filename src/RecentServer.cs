/*
 * Shows the currently chosen server and starts entering the game. EnterGameOnClick sends the
 * chosen server's id to GlobalServer. When RecentServer_Login is broadcast, Connect opens a
 * game-server connection to ServerDataManager.ipPort and hands MapServerLogin to ActionList;
 * MapServerLogin sends a login message built from that same ipPort. The other buttons switch state
 * to the login screen or the server-choice screen, or open the notice panel.
 */
using UnityEngine;
using SingleInstance;

public class RecentServer : MonoBehaviour 
{
	#region Define & Structs
	#endregion
	
	#region Public Vars
	#endregion
	
	#region Private Vars
	[SerializeField]
	private UILabel m_areaCode;
	[SerializeField]
	private UILabel m_name;
	[SerializeField]
	private UILabel m_change;
	[SerializeField]
	private UIButton m_button;
	#endregion

	#region Built-in
	private void Awake()
	{
		SingleInstance<UILoginBroadcastEvent>.instance.AddEvent(LoginBroadcast.RecentServer_Init, Show);
		SingleInstance<UILoginBroadcastEvent>.instance.AddEvent(LoginBroadcast.RecentServer_Login, Connect);
	}

	private void Start()
	{
	}

	private void OnDestroy()
	{
		SingleInstance<UILoginBroadcastEvent>.instance.RemoveEvent(LoginBroadcast.RecentServer_Init, Show);
		SingleInstance<UILoginBroadcastEvent>.instance.RemoveEvent(LoginBroadcast.RecentServer_Login, Connect);
	}
	#endregion
	
	#region Public Func
	#endregion
	
	#region Private Func
	private void Show()
	{
		// An empty server map opens a quit-on-confirm hint, but the chosen server below is still
		// displayed.
		if (SingleInstance<ServerDataManager>.instance.servers.Count == 0)
		{
			SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Confirm, Helpers.Language(952711).Replace("/n", "\n"), Helpers.Language(70001),
				() =>
				{
						Application.Quit();
				});
		}
		ServerData server = SingleInstance<ServerDataManager>.instance.choiceServer;
		if (server != null)
		{
			// Uses the same code and name split as ServerItem: "12;Dawn" shows code "12" and name
			// "Dawn", and a name without ',' or ';' shows an empty code.
			string[] split = server.name.Split(new char[] {',',';'});
			if (split.Length == 1)
				split = new string[2] { string.Empty, server.name };
			m_change.text = Helpers.Language(760023);
			switch (server.state)
			{
				case 0:
					m_areaCode.text = string.Format(Helpers.Language(930105), split[0]); m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.gameObject.SetActive(true); break;
				case 1:
					m_areaCode.text = string.Format(Helpers.Language(930106), split[0]); m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.gameObject.SetActive(true); break;
				case 10:
					m_areaCode.text = string.Format(Helpers.Language(930107), split[0]); m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.gameObject.SetActive(true); break;
				case 100:
					// State 100 hides m_button's object; all other states show it.
					m_areaCode.text = string.Format(Helpers.Language(930108), split[0]); m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.gameObject.SetActive(false); break;
				case 1000:
					m_areaCode.text = string.Format(Helpers.Language(930107), split[0]); m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.gameObject.SetActive(true); break;
				default:
					m_areaCode.text = split[0]; m_name.text = string.Format(Helpers.Language(760022), split[1]); m_button.gameObject.SetActive(true); break;
			}
		}
	}

	private void Connect()
	{
		ProtoNetWorkMessage.ls2c_sel_gameserver_ret ipPorts = SingleInstance<ServerDataManager>.instance.ipPort;
		// If ipPort is not set by the time the login broadcast arrives, nothing connects.
		if (ipPorts != null)
		{
			NetworkHelper.GameServiceConnection(ipPorts.ip, ipPorts.port);
			SingleInstance<ActionList>.instance.SetGameServer(MapServerLogin);
		}
	}

	private void MapServerLogin()
	{
		ProtoNetWorkMessage.ls2c_sel_gameserver_ret ipPorts = SingleInstance<ServerDataManager>.instance.ipPort;
		if (ipPorts != null)
    	{
			ProtoNetWorkMessage.c2gs_login msg = new ProtoNetWorkMessage.c2gs_login();
        	// The account id comes from the global user data and the sign from the same ipPort
        	// record used to connect.
        	msg.account_id = SingleInstance<GameGlobalData>.instance.userData.userId;
        	msg.sign = ipPorts.sign;
        	msg.version = 1;
        	SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_login);
			NetworkHelper.OpenHoldOn();
    	}
	}

	public void LogOutOnClick()
	{
		SingleInstance<GameStateMachine>.instance.NextState(new GS_Login());
	}

	public void NoticeOnClick()
	{
		SingleInstance<UIManager>.instance.OpenUI<UINotice>(PanelShowStyle.Nomal);
	}

	public void ChangeOnClick()
	{
		// Going back to the choice screen lets ServerItem highlight the current choiceServer
		// again.
		SingleInstance<GameStateMachine>.instance.NextState(new GS_ChoieServer());
	}

	public void EnterGameOnClick()
	{
		ServerData server = SingleInstance<ServerDataManager>.instance.choiceServer;
		// With no chosen server, no request is sent.
		if (server != null)
		{
			ProtoNetWorkMessage.c2ls_request_sel_gameserver msg = new ProtoNetWorkMessage.c2ls_request_sel_gameserver();
			msg.server_id = server.id;
			//优化频道聊天，给服务器ID，赋值。
			Game.m_serverID = msg.server_id;
			// This request goes to GlobalServer, while the later login message goes to MapServer.
			SingleInstance<GlobalServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.CMD_C2LS_RequestSelGameServer);
			NetworkHelper.OpenHoldOn();
		}
	}
	#endregion
}
