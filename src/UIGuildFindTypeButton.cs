/*
 * Tab-style buttons that pick the guild search mode. Every button listens for
 * Guild_Find_TypeChange and dims itself; the clicked button re-highlights afterwards, so only it
 * stays lit. On Guild_InitFindFace the Recommend tab is dimmed and the other non-Find tabs are
 * lit. Find-type buttons never change their look.
 */
using UnityEngine;
using SingleInstance;

public class UIGuildFindTypeButton : MonoBehaviour
{
	[SerializeField]
	GuildButtonType m_type;
	[SerializeField]
	UISprite m_spr;
	[SerializeField]
	UISprite m_back;
	[SerializeField]
	UILabel m_name;

	void Awake()
	{
		UIEventManager.instance.AddEvent<GuildButtonType>(UIEventEnum.Guild_Find_TypeChange, Ref);
        UIEventManager.instance.AddEvent(UIEventEnum.Guild_InitFindFace, Init);
	}
	void OnDestroy()
	{
		UIEventManager.instance.RemoveEvent<GuildButtonType>(UIEventEnum.Guild_Find_TypeChange, Ref);
        UIEventManager.instance.RemoveEvent(UIEventEnum.Guild_InitFindFace, Init);
	}
    void Init()
    {
        // The Find button keeps its look in every handler.
        if (m_type == GuildButtonType.Find) return;
        if (m_type == GuildButtonType.Recommend)
        {
            m_back.spriteName = "1fra_mingchenkuang2";
            m_name.color = new Color(226/255f,226/255f,226/255f);
            m_spr.gameObject.SetActive(false);
        }
        else
        {
            m_back.spriteName = "1fra_mingchenkuang1";
            m_name.color = new Color(238/255f, 201/255f, 102/255f);
            m_spr.gameObject.SetActive(true);
        }
    }
	void Ref(GuildButtonType type)
	{
        // Every non-Find button dims on any type change, including the one that caused it; Click
        // re-highlights that one afterwards.
        if (m_type == GuildButtonType.Find) return;
		m_back.spriteName = "1fra_mingchenkuang2";
		m_name.color = new Color(226/255f,226/255f,226/255f);
		m_spr.gameObject.SetActive(false);
	}
	public void Click()
	{
        // Clicking the already selected type does nothing, except for Find, which can repeat a
        // search.
        if (GuildFindInfoManager.instance.m_findType == m_type
            && m_type != GuildButtonType.Find)
            return;

        // A Find with an empty search name shows a message and sends nothing.
        if (m_type == GuildButtonType.Find
            && GuildFindInfoManager.instance.m_findName == string.Empty)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, LanguageManager.instance.GetValueById(70138));
            return;
        }

        // Each accepted click starts from page 0. It broadcasts the change, which dims all tabs,
        // then sends the request, and only then highlights this button.
        GuildFindInfoManager.instance.m_page = 0;
		UIEventManager.instance.OnEvent<GuildButtonType>(UIEventEnum.Guild_Find_TypeChange,m_type);
		GuildFindInfoManager.instance.SendGuildFindInfo();
        if(m_type == GuildButtonType.Find)  
            return;
		m_back.spriteName = "1fra_mingchenkuang1";
		m_name.color = new Color(238/255f, 201/255f, 102/255f);
		m_spr.gameObject.SetActive(true);
	}
}
