/*
 * Donation panel for the player's guild. OnEnable caches the VIP definition for the player's VIP
 * level and fills one UIDonationNode per donation definition. The label shows how many donations
 * are left. Refresh runs on the Guild_Close_Give event: it updates that label and hides the panel
 * once the limit is reached. Give1 to Give3 each send a c2gs_devote_league request with their own
 * type.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;
using ProtoNetWorkMessage;

public class UIDonation : MonoBehaviour
{
	[SerializeField]
	UIDonationNode[] m_node;
	[SerializeField]
	UILabel m_text;
    LeagueDef def;
    /// <summary>
    /// Cached only in OnEnable. Refresh and every Give method read it, so they depend on the panel
    /// having been enabled first.
    /// </summary>
    VipDef m_def;
	// Use this for initialization
	void Awake () 
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_Close_Give, Refresh);
	}
	void OnDestroy()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_Close_Give, Refresh);
	}
	void OnEnable()
    {
        def = SingleInstance.SingleInstance<LeagueDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GuildInfo>.instance.m_level);
        m_def = VIPHelper.instance.Datas[Helpers.playerData.m_vipLevel].GetInfo();
		List<DonationDef> list = new List<DonationDef>(DonationDefManager.instance.data.Values);
		// Fills only as many nodes as there are both definitions and node slots, so extra nodes
		// keep their old content and extra definitions are not shown.
		int count = (m_node.Length > list.Count) ? list.Count : m_node.Length;
		for(int i = 0; i < count ; i++)
		{
			m_node[i].SetData(list[i]);
		}

        string text = Helpers.Language(600041);
        // Remaining count is the VIP limit minus donations already made; for example, a limit of 5
        // with 3 done formats 2 into the text.
        m_text.text = string.Format(text, m_def.m_devote_times - GuildInfo.instance.m_devote);
	}
	void Refresh()
	{
        string text = Helpers.Language(600041);
        m_text.text = string.Format(text, m_def.m_devote_times - GuildInfo.instance.m_devote);
        // Hides the panel once donations reach or pass the limit, so no further Give clicks can be
        // made from it.
        if (GuildInfo.instance.m_devote >= m_def.m_devote_times)
        {
            Close();
        }
	}
	public void Close()
	{
		gameObject.SetActive(false);
	}

	public void Give1()
	{
        // At or over the limit a hint is shown and no request is sent.
        if (GuildInfo.instance.m_devote >= m_def.m_devote_times)
        {
            UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(70157));
            return;
        }
		c2gs_devote_league msg = new c2gs_devote_league();
		// The type is the only field that differs between Give1, Give2 and Give3.
		msg.type = 1;
		MapServer.instance.Send(msg,GameCode.cmd_c2gs_devote_league);
	}
	public void Give2()
	{
        if (GuildInfo.instance.m_devote >= m_def.m_devote_times)
        {
            UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(70157));
            return;
        }
		c2gs_devote_league msg = new c2gs_devote_league();
		msg.type = 2;
		MapServer.instance.Send(msg,GameCode.cmd_c2gs_devote_league);
	}
	public void Give3()
	{
        if (GuildInfo.instance.m_devote >= m_def.m_devote_times)
        {
            UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(70157));
            return;
        }
		c2gs_devote_league msg = new c2gs_devote_league();
		msg.type = 3;
		MapServer.instance.Send(msg,GameCode.cmd_c2gs_devote_league);
	}
}
