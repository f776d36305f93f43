/*
 * Guild panel wrapper. Start loads the "UIGuild" resource, and MeshInitOver then locates the Join
 * face. SetCommand switches that face between its tabs "1" to "4". A command that arrives before
 * loading is held in lastJoin and replayed afterwards.
 */
using UnityEngine;

using SingleInstance;

public class UIGuild : UIPanelBase<UIPanelControl,UIDataInfoBase>
{
	private const string Name = "UIGuild";
	private UIJoinedFace m_joinface;
	/// <summary>
	/// "0" means no pending command; only the latest command sent before loading is kept.
	/// </summary>
	string lastJoin = "0";

	// Use this for initialization
	private void Start ()
	{
		name = Name;
		base.InitResource(Name,MeshInitOver);
	}
	public override bool IsShield()
	{
		return true;
	}
	public override void Show()
	{
		base.Show();
		UIEventManager.instance.OnEvent(UIEventEnum.Guild_Show);
	}
	public override void Hide()
	{
		base.Hide();
	}

	public override void SetCommand(string command)
	{
		if(m_joinface == null)
		{
			lastJoin = command;
			return;
		}
		if(command.Equals("1"))
		{
			m_joinface.ShowInfo();
		}
		else if(command.Equals("2"))
		{
			m_joinface.ShowMember();
		}
		else if(command.Equals("3"))
		{
			m_joinface.ShowCopy();
		}
		else if(command.Equals("4"))
		{
			m_joinface.ShowHouse();
		}
	}
	void MeshInitOver(bool b)
	{
		// Guild_Show is raised even when loading reports failure; the Join face is only looked up
		// on success.
		UIEventManager.instance.OnEvent(UIEventEnum.Guild_Show);
		if(b)
		{
			m_joinface = transform.FindChild("UIGuild(Clone)/Join").GetComponent<UIJoinedFace>();
			if(lastJoin != "0")
			{
				SetCommand(lastJoin);
				lastJoin = "0";
			}
		}
	}
}
