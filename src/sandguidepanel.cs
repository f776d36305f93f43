/*
 * Sub-panel that lists the guilds that have applied for the siege. OnShow requests the list, and
 * the Guild_ShabakeGuildList event calls ShowGuild. ShowGuild acts only when GuildInfo has flagged
 * new data: it hides every row, fills one row per guild in list order, reusing pooled rows and
 * cloning the template for extra ones, then clears the flag. The back button returns to the main
 * panel through the host.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using System.Collections.Generic;

public class sandguidepanel : sandpanelbase 
{
    private static System.Action<GameObject> anx;

    [SerializeField]
    protected GameObject ShowGuildItem;
    [SerializeField]
    protected UIGrid ShowGuildGrid;

    [SerializeField]
    protected GameObject BackBtn;

    /// <summary>
    /// Pool of row objects; it grows to the longest list seen, and surplus rows stay hidden.
    /// </summary>
    List<GameObject > ShowGuildLists;

    void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_ShabakeGuildList, ShowGuild);
    }

    void Start()
    {
        ShowGuildLists = new List<GameObject>();
        UIEventListener.Get(BackBtn).onClick += BackHandler;
    }

    void OnDestroy()
    {
        UIEventListener.Get(BackBtn).onClick -= BackHandler;
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_ShabakeGuildList, ShowGuild);
    }

    public override void OnInit(UISandcastle _sand)
    {
        base.OnInit(_sand);
        
    }

    public override void OnShow()
    {
        // The list request goes out before the panel is shown; the rows arrive later through the
        // event.
        SingleInstance.SingleInstance<GuildInfo>.instance.SendShabakeApplyListMsg();
        base.OnShow();
    }
    public override void OnHide()
    {
        base.OnHide();
    }

    void BackHandler(GameObject go)
    {
        m_sandBase.RecaverMainPanel();
    }

    void ShowGuild()
    {
        // Events that arrive without new data do nothing; the flag is cleared at the end.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_RefApplyList)
        {
            
            ShowGuildLists.ForEach((x) => { x.SetActive(false); });
            var list = SingleInstance.SingleInstance<GuildInfo>.instance.m_ShabakeApplyList;
            for (var i = 0; i < list.Count; i++)
            {
                if (i < ShowGuildLists.Count)
                {
                    var item = ShowGuildLists[i];
                    item.SetActive(true);
                    var guild = list[i];
                    item.transform.FindChild("guildnum").GetComponent<UILabel>().text = guild.count + "/" + guild.max_count;
                    item.transform.FindChild("guildfight").GetComponent<UILabel>().text = guild.fight + "";
                    item.transform.FindChild("guildlevel").GetComponent<UILabel>().text = guild.level + "";
                    item.transform.FindChild("guildname").GetComponent<UILabel>().text = guild.name + "";
                    // The host guild's row shows localized text instead of its item count.
                    item.transform.FindChild("zumanum").GetComponent<UILabel>().text = !guild.name.Equals(SingleInstance.SingleInstance<GuildInfo>.instance.host_league_name) ? (guild.item_num + "") : (SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930246) + "");
                    item.transform.FindChild("number").GetComponent<UILabel>().text = (i + 1).ToString();
                    // The mark shows on the first five rows only: i = 4 gives 5, so it is shown; i
                    // = 5 gives 6, so it is hidden.
                    item.transform.FindChild("gou").gameObject.SetActive(i + 1 > 5 ? false : true);
                }
                else
                {
                    // There is no pooled row left, so the template is cloned under the grid and
                    // added to the pool.
                    var item = Instantiate(ShowGuildItem) as GameObject;
                    item.transform.parent = ShowGuildGrid.transform;
                    item.transform.localScale = Vector3.one;
                    item.transform.localPosition = Vector3.zero;
                    item.SetActive(true);
                    var guild = list[i];
                    item.transform.FindChild("guildnum").GetComponent<UILabel>().text = guild.count + "/" + guild.max_count;
                    item.transform.FindChild("guildfight").GetComponent<UILabel>().text = guild.fight + "";
                    item.transform.FindChild("guildlevel").GetComponent<UILabel>().text = guild.level + "";
                    item.transform.FindChild("guildname").GetComponent<UILabel>().text = guild.name + "";
                    item.transform.FindChild("zumanum").GetComponent<UILabel>().text = !guild.name.Equals(SingleInstance.SingleInstance<GuildInfo>.instance.host_league_name) ? (guild.item_num + "") : (SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930246)+ "");
                    item.transform.FindChild("number").GetComponent<UILabel>().text = (i + 1).ToString();
                    item.transform.FindChild("gou").gameObject.SetActive(i + 1 > 5 ? false : true);
                    ShowGuildLists.Add(item);
                }
            }
            // Makes the grid lay out the rows again after they have been shown, hidden or added.
            ShowGuildGrid.repositionNow = true;
            SingleInstance.SingleInstance<GuildInfo>.instance.m_RefApplyList = false;
        }
    }

}
