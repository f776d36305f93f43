/*
 * Panel shell for the recent-server screen; it works like UIChoiceServer but broadcasts
 * RecentServer_Init.
 */
using System;
using UnityEngine;
using SingleInstance;

public class UIRecentServer : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
	#region Define & Structs
	private const string Name = "UIRecentServer";
	#endregion
	
	#region Public Vars
	#endregion
	
	#region Private Vars
	#endregion

	#region Built-in
	void Start()
	{
		name = Name;

		InitResource(Name, InstantiateComplete);
	}

	private void InstantiateComplete(bool isComplete)
	{
		// Nothing is added or broadcast when loading fails.
		if(isComplete)
		{
			gameObject.AddComponent<ChangeScale>();
			SingleInstance<UILoginBroadcastEvent>.instance.OnEvent(LoginBroadcast.RecentServer_Init);
		}
	}
	#endregion

	#region Public Func
	public override void Show()
	{
		base.Show();
		SingleInstance<UILoginBroadcastEvent>.instance.OnEvent(LoginBroadcast.RecentServer_Init);
	}
	#endregion

	#region Private Func
	UISprite m_spr;
	protected override void MeshSetOver()
    {
        // After the mesh is set, the "Logo" child under m_meshController is shown or hidden
        // according to Define.ShowName before the base handler runs; without that child nothing is
        // toggled.
        Transform trans = m_meshController.transform.FindChild("Logo");
        if (null != trans)
        {
            m_spr = trans.GetComponent<UISprite>();
            m_spr.gameObject.SetActive(Define.ShowName);
        }

        base.MeshSetOver();
    }
	#endregion
}
