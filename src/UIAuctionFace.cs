/*
 * Shows guild auction lots one page at a time and lets the player move between pages. The page
 * number and the page count are kept in GuildInfo as CurTable and MaxTable. The left and right
 * buttons change CurTable and raise GuildAuctionOpen with the new page. UpdateData fills the item
 * slots for a given page. Bidding events raised by the items are sent on to the bidding panel
 * while this face exists.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIAuctionFace : MonoBehaviour {

    /// <summary>
    /// Slots for one page of lots; slots with no lot are hidden.
    /// </summary>
    [SerializeField]
    protected List<UIAuctionItem> auctionItems = new List<UIAuctionItem>();
    [SerializeField]
    protected GameObject LeftBtn;
    [SerializeField]
    protected GameObject RightBtn;
    [SerializeField]
    protected UILabel Table;

    [SerializeField]
    protected BiddingPanel Bidding;
    [SerializeField]
    protected UILabel m_Rule;
	// Use this for initialization
	void Start () {
        UIEventListener.Get(LeftBtn).onClick += LeftBtnCallBack;
        UIEventListener.Get(RightBtn).onClick += RightBtnCallBack;

        // Routes bidding requests raised by UIAuctionItem buttons to the bidding panel; OnDestroy
        // removes the same handler.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<GuildAuctionInfo, bool>(UIEventEnum.GuildAuctionBidding, Bidding.OnEventBiddingPanel);
	}

    void OnDestroy()
    {
        UIEventListener.Get(LeftBtn).onClick -= LeftBtnCallBack;
        UIEventListener.Get(RightBtn).onClick -= RightBtnCallBack;

        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<GuildAuctionInfo, bool>(UIEventEnum.GuildAuctionBidding, Bidding.OnEventBiddingPanel);
    }

    void LeftBtnCallBack(GameObject sender)
    {
        // Page 0 means there are no pages and page 1 is the first page; in both cases a message is
        // shown instead of moving.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.CurTable.Equals(1) || SingleInstance.SingleInstance<GuildInfo>.instance.CurTable.Equals(0))
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(80000032));
        }
        else
        {
            // The page is changed in the shared state first, so GuildAuctionOpen carries the new
            // number; for example, page 3 becomes page 2.
            SingleInstance.SingleInstance<GuildInfo>.instance.CurTable--;

            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.GuildAuctionOpen, SingleInstance.SingleInstance<GuildInfo>.instance.CurTable);
        }
    }

    void RightBtnCallBack(GameObject sender)
    {
        // Refuses to move past MaxTable or when there are no pages; for example, with CurTable 2
        // and MaxTable 3, the click moves to page 3.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.CurTable.Equals(SingleInstance.SingleInstance<GuildInfo>.instance.MaxTable) || SingleInstance.SingleInstance<GuildInfo>.instance.CurTable.Equals(0))
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(80000033));
        }
        else
        {
            SingleInstance.SingleInstance<GuildInfo>.instance.CurTable++;

            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.GuildAuctionOpen, SingleInstance.SingleInstance<GuildInfo>.instance.CurTable);
        }
    }

    public void OnShow()
    {
        gameObject.SetActive(true);
        
    }

    public void OnHide()
    {
        gameObject.SetActive(false);
        // Closing the face also tells the server through GuildInfo that the auction view is
        // closed.
        SingleInstance.SingleInstance<GuildInfo>.instance.SendCloseGuildAuctionMsg();
    }

    public void UpdateData(int table)
    {
        // The rule text is shown only when there are no pages.
        m_Rule.gameObject.SetActive(false);
        if (SingleInstance.SingleInstance<GuildInfo>.instance.MaxTable.Equals(0))
        {
            m_Rule.gameObject.SetActive(true);
        }
        if (table <= 0 || table > SingleInstance.SingleInstance<GuildInfo>.instance.MaxTable)
        {
            Table.text = string.Format("{0}/{1}", 0, 0);
        }
        // The requested page is stored even when it is out of range, so the arrow buttons work
        // from this value next time.
        SingleInstance.SingleInstance<GuildInfo>.instance.CurTable = table;
        // This label overwrites the 0/0 text set just above, so the page and count are always
        // shown as given.
        Table.text = string.Format("{0}/{1}", table, SingleInstance.SingleInstance<GuildInfo>.instance.MaxTable);

        List<GuildAuctionInfo> infos = new List<GuildAuctionInfo>();
        

        int index = 0;
        // Walks the lots in the dictionary's own enumeration order; the window for a page is from
        // (table-1)*4 up to, but not including, table*4, so page 2 covers indices 4 to 7.
        foreach (var info in SingleInstance.SingleInstance<GuildInfo>.instance.m_GuildAuctionInfo.Values)
        {
            if (index >= (table - 1) * 4 && index<table*4)
            {
                infos.Add(info);
            }
            else
            {
                index++;
            }
        }


        // Lots beyond the number of slots are not shown.
        for (int i = 0; i < auctionItems.Count; i++)
        {
            var item = auctionItems[i];
            if (i < infos.Count)
            {
                item.UpdateData(infos[i]);
                auctionItems[i].gameObject.SetActive(true);
            }
            else
            {
                auctionItems[i].gameObject.SetActive(false);
            }
        }
    }
}
