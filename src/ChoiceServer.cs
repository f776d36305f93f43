/*
 * Fills the server-choice screen. On the init broadcast, Show builds one area button per entry in
 * the server map, adds a leading button for yetRoleServers when that list is not empty, and clicks
 * the first button. Each area click returns through the broadcast to ChoiceBigArea, which marks
 * that area as selected and fills the server list from its data. A server click stores the pick in
 * ServerDataManager.choiceServer and moves the state machine to GS_RecentServer.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class ChoiceServer : MonoBehaviour 
{
	#region Define & Structs
	#endregion
	
	#region Public Vars
	#endregion
	
	#region Private Vars
	[SerializeField]
	private UIPanel m_areaPanel;
	[SerializeField]
	private UIPanel m_serverPanel;
	[SerializeField]
	private UIGrid m_areaGrid;
	[SerializeField]
	private UIGrid m_serverGrid;
	[SerializeField]
	private List<ServerAreaItem> m_area;
	[SerializeField]
	private List<ServerItem> m_server;

	/// <summary>
	/// The area currently shown as selected; ChoiceBigArea returns it to Normal before marking the
	/// next one.
	/// </summary>
	private ServerAreaItem m_choiceArea;
	#endregion

	#region Built-in
	private void Awake()
	{
		SingleInstance<UILoginBroadcastEvent>.instance.AddEvent(LoginBroadcast.ChoiceServer_Init, Show);
		SingleInstance<UILoginBroadcastEvent>.instance.AddEvent<ServerAreaItem>(LoginBroadcast.ChoiceServer_Area, ChoiceBigArea);
		SingleInstance<UILoginBroadcastEvent>.instance.AddEvent<ServerItem>(LoginBroadcast.ChoiceServer_Server, ChoiceSmallServer);
	}

	private void OnDestroy()
	{
		SingleInstance<UILoginBroadcastEvent>.instance.RemoveEvent(LoginBroadcast.ChoiceServer_Init, Show);
		SingleInstance<UILoginBroadcastEvent>.instance.RemoveEvent<ServerAreaItem>(LoginBroadcast.ChoiceServer_Area, ChoiceBigArea);
		SingleInstance<UILoginBroadcastEvent>.instance.RemoveEvent<ServerItem>(LoginBroadcast.ChoiceServer_Server, ChoiceSmallServer);
	}
	#endregion
	
	#region Public Func
	#endregion
	
	#region Private Func
	private void Show()
	{
		Dictionary<string, List<ServerData>> dataMap = SingleInstance<ServerDataManager>.instance.servers;
		List<ServerData> yetMine = SingleInstance<ServerDataManager>.instance.yetRoleServers;

		if (yetMine.Count > 0)
		{
			Helpers.Constitute(ref m_area, dataMap.Count + 1);
			m_area[0].Init(0, Helpers.Language(10114), yetMine);
		}
		else
			Helpers.Constitute(ref m_area, dataMap.Count);

		// When yetMine has entries, map entries start at slot 1, so two map keys fill slots 1 and
		// 2 after slot 0. The post-increment hands the current slot to Init and then moves on.
		int index = yetMine.Count > 0 ? 1 : 0;
		foreach (KeyValuePair<string, List<ServerData>> pair in dataMap)
		{
			if (index < m_area.Count)
				m_area[index].Init(index++, pair.Key, pair.Value);
		}

		for (int i = index; i < m_area.Count; ++i)
			m_area[i].Reset();

		// Scrolls the list back to the top; the spring target is zeroed as well so a running
		// SpringPanel does not move the panel back toward its old target.
		m_areaPanel.transform.localPosition = Vector3.zero;
		m_areaPanel.clipOffset = Vector2.zero;
		SpringPanel areaSpringPanel = m_areaPanel.GetComponent<SpringPanel>();
		if (null != areaSpringPanel)
			areaSpringPanel.target = Vector3.zero;

		m_areaGrid.Reposition();

		if (yetMine.Count > 0 || dataMap.Count > 0)
		{
			// Selects the first area by simulating its click, which fills the server grid through
			// ChoiceBigArea.
			m_area[0].ButtonOnClick();
			m_serverGrid.gameObject.SetActive(true);
		}
		else
		{
			m_serverGrid.gameObject.SetActive(false);
		}
		// An empty server map opens a hint whose confirm quits the application, even when yetMine
		// has entries.
		if (dataMap.Count == 0)
		{
			SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Confirm, Helpers.Language(952711).Replace("/n", "\n"), Helpers.Language(70001),
				() =>
				{
					Application.Quit();
				});
		}
	}

	private void ChoiceBigArea(ServerAreaItem area)
	{
		if (null != m_choiceArea)
			m_choiceArea.Normal();
		m_choiceArea = area;
		// The selected area is disabled so it cannot be picked again until another area is chosen.
		m_choiceArea.Disabled();

		List<ServerData> serverList = area.data;
		Helpers.Constitute(ref m_server, serverList.Count);
		for (int i = 0; i < m_server.Count; ++i)
		{
			if (i < serverList.Count)
				m_server[i].Init(serverList[i]);
			else
				m_server[i].Reset();
		}

		m_serverPanel.transform.localPosition = Vector3.zero;
		m_serverPanel.clipOffset = Vector2.zero;
		SpringPanel serverSpringPanel = m_serverPanel.GetComponent<SpringPanel>();
		if (null != serverSpringPanel)
			serverSpringPanel.target = Vector3.zero;

		m_serverGrid.Reposition();
	}

	private void ChoiceSmallServer(ServerItem server)
	{
		SingleInstance<ServerDataManager>.instance.choiceServer = server.data;
		SingleInstance<GameStateMachine>.instance.NextState(new GS_RecentServer());
	}

	public void BackOnClick()
	{
		SingleInstance<GameStateMachine>.instance.NextState(new GS_RecentServer());
	}
	#endregion
}
