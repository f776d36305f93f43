/*
 * Face shown when the player has no guild. Awake subscribes to Guild_Ref_Join and asks
 * GuildFindInfoManager to send a find request. Each time it is enabled, the create sub-panel is
 * hidden until OpenCreateFace shows it. The button handlers store the search key, send a join
 * request, or flip the camp filter.
 */
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

public class UIFindorCreateFace : MonoBehaviour
{
	[SerializeField]
	CreateInterFace m_createInterFace;
	[SerializeField]
	UILabel m_findKey;
	[SerializeField]
	UIGuildFindTypeButton m_allButton;
	[SerializeField]
	UISprite m_gou;
	// Use this for initialization
	void Awake () 
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_Ref_Join, Ref);
		SingleInstance.SingleInstance<GuildFindInfoManager>.instance.SendGuildFindInfo();
	}
	void OnDestroy()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_Ref_Join,Ref);	
	}
	public void Ref()
	{
	}
	public void Init()
	{
		// UIGuildFindTypeButton instances listen for this event and reset their highlight state.
		SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_InitFindFace);
	}
	public void OpenCreateFace()
	{
		ShowCreateFace(true);
	}
	public void OnEnable()
	{
		ShowCreateFace(false);
	}
	private void ShowCreateFace(bool active)
	{
		// The create sub-panel reference is optional; without it, showing or hiding does nothing.
		if(m_createInterFace != null)
		{
			m_createInterFace.gameObject.SetActive(active);
		}
	}
	public void Find()
	{
		// Only stores the search text. The Find-type button checks that it is non-empty and then
		// sends the request.
		SingleInstance.SingleInstance<GuildFindInfoManager>.instance.m_findName = m_findKey.text;
	}
	public void Join()
	{
		SingleInstance.SingleInstance<GuildFindInfoManager>.instance.SendJoin();
	}
	public void HaveCampGuild()
	{
		// Toggles the filter: 1 becomes 0, and any other value becomes 1.
		if(SingleInstance.SingleInstance<GuildFindInfoManager>.instance.m_campShow == 1)
		{
			SingleInstance.SingleInstance<GuildFindInfoManager>.instance.m_campShow = 0;
		}
		else
		{
			SingleInstance.SingleInstance<GuildFindInfoManager>.instance.m_campShow = 1;
		}
	}
}
