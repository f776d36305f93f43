/*
 * Displays one guild search result and keeps a single-selection highlight. Init fills the labels
 * from a GuildFindInfo and hides the highlight. Click stores the info and this node in
 * GuildFindInfoManager and releases the previous node, so only one row stays highlighted.
 */
using UnityEngine;
using SingleInstance;

public class UIFindInfoNode : MonoBehaviour
{
	[SerializeField]
	UILabel m_level;
	[SerializeField]
	UILabel m_name;
	[SerializeField]
	UILabel m_leaderName;
	[SerializeField]
	UILabel m_camp;
	[SerializeField]
	UILabel m_number;
	[SerializeField]
	UILabel m_limit;
	[SerializeField]
	UISprite m_selete;

	GuildFindInfo m_info;
	public void Init(GuildFindInfo info)
	{
		m_info = info;
		m_level.text = info.m_level.ToString();
		m_name.text = info.m_name;
		m_leaderName.text = info.m_leaderName;
		m_number.text = info.m_count.ToString() + "/" + info.m_maxcount.ToString();
		// A limit of -1 shows fixed text; any other value is formatted into a template string.
		if(info.m_limit != -1)
		{
			string tem = LanguageManager.instance.GetValueById(600057);
			tem = string.Format(tem,info.m_limit);
			m_limit.text = tem;
		}
		else
		{
			m_limit.text = LanguageManager.instance.GetValueById(600055);
		}
		m_selete.gameObject.SetActive(false);
		// Camp values other than 1 and 2 leave m_camp untouched, so it keeps whatever text it
		// already had.
		if(m_info.m_camp == 2)
		{
			m_camp.text = LanguageManager.instance.GetValueById(500002);
		}
		else if(m_info.m_camp == 1)
		{
			m_camp.text = LanguageManager.instance.GetValueById(500001);
		}
	}
	public void Release()
	{
		m_selete.gameObject.SetActive(false);
	}
	public void Click()
	{
		GuildFindInfoManager.instance.m_selete = m_info;
		// On the first selection there is no previous node to release.
		if(GuildFindInfoManager.instance.m_seleteNode != null)
		{
			GuildFindInfoManager.instance.m_seleteNode.Release();
		}
		GuildFindInfoManager.instance.m_seleteNode = this;
		m_selete.gameObject.SetActive(true);
	}
}
