/*
 * Chooses between the joined-guild face and the find-or-create face from GuildInfo.m_haveGuild.
 * The choice is re-evaluated in Awake and whenever Guild_Create_Sus or Guild_Show fires. Close
 * shuts the guild panel and restores the bottom buttons.
 */
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;

public class UIGuildControl : MonoBehaviour
{
	[SerializeField]
	UIFindorCreateFace m_findOrCreateFace;
	[SerializeField]
	UIJoinedFace m_JoinFace;

	void Awake()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_Create_Sus, Ref);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_Show, Ref);
		Ref();
	}
	void OnDestroy()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_Create_Sus, Ref);
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_Show, Ref);
	}

	void Ref()
	{
		// A find-guild request is sent on every refresh, before the guild state is read.
		SingleInstance.SingleInstance<GuildFindInfoManager>.instance.SendFindGuild();
		if(GuildInfo.instance.m_haveGuild)
		{
			// The chosen face is activated and then its Init is called, and the other face is
			// deactivated.
			m_JoinFace.gameObject.SetActive(true);
			m_JoinFace.Init();
			m_findOrCreateFace.gameObject.SetActive(false);
		}
		else
		{
			m_JoinFace.gameObject.SetActive(false);
			m_findOrCreateFace.gameObject.SetActive(true);
			m_findOrCreateFace.Init();
		}
	}

	public void Close()
	{
		// Closes UIGuild, clears the bottom flag, broadcasts BottomBtns with false and no
		// callback, then sends the close-auction message.
		UIManager.instance.CloseUI<UIGuild>(PanelShowStyle.CenterScaleBigNomal);
		UIRootInstrance.instance.bIsBottomFlag = false;
		UIEventManager.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns,false,null);
		GuildInfo.instance.SendCloseGuildAuctionMsg();
	}
}
