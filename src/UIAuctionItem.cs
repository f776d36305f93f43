/*
 * Shows one auction lot: its item, bids, total and a live countdown. UIAuctionFace fills it
 * through UpdateData. The bid numbers can then be changed in place by the UpdateBidding overloads.
 * The bid button asks for the bidding panel through a UI event, and the icon opens the item's
 * tooltip.
 */
using UnityEngine;
using System;
using LitJson;

public class UIAuctionItem : MonoBehaviour {

    [SerializeField]
    protected UISprite m_Icon;
    [SerializeField]
    protected UISprite m_Qua;
    [SerializeField]
    protected UILabel m_ItemName;
    [SerializeField]
    protected UILabel m_Num;
    [SerializeField]
    protected UILabel m_Drop;
    [SerializeField]
    protected UILabel m_MyBidding;
    [SerializeField]
    protected UILabel m_Total;
    [SerializeField]
    protected UILabel m_TimeOut;
    [SerializeField]
    protected GameObject m_AuctionBtn;
    [SerializeField]
    protected GameObject m_Selecet;

    private GuildAuctionInfo m_Info;
    /// <summary>
    /// The countdown subscription for the lot now shown; it is replaced on each UpdateData.
    /// </summary>
    private TimeEvent timeEvent = null;
    public GuildAuctionInfo Info
    {
        // Gives out the same object, so the UpdateBidding changes are seen by anyone else holding
        // this info.
        get { return m_Info; }
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(m_AuctionBtn).onClick += AuctionBtnCallBack;
        UIEventListener.Get(m_Icon.gameObject).onClick += AuctionItemCallBack;
    }

    void OnDestroy()
    {
        UIEventListener.Get(m_AuctionBtn).onClick -= AuctionBtnCallBack;
        UIEventListener.Get(m_Icon.gameObject).onClick -= AuctionItemCallBack;
    }

    /// <summary>
    /// Each call replaces the shown lot completely, including its countdown.
    /// </summary>
    public void UpdateData(GuildAuctionInfo _info)
    {
        m_Info = _info;

        m_Icon.spriteName = _info.m_item.Icon;
        m_Qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(_info.m_item.Quality);
        m_ItemName.text = _info.m_item.Name;
        m_Drop.text = _info.m_drop;
        m_MyBidding.text = _info.m_bidding.ToString();
        m_Total.text = _info.m_total.ToString();
        m_Num.text = _info.m_item.number.ToString();
        // The marker is shown when the player's bid equals the lot's total.
        m_Selecet.SetActive(m_Info.m_bidding != m_Info.m_total ? false : true);

        // The old subscription is reset before a new one is made, so a reused slot does not keep
        // counting down for its previous lot.
        if (timeEvent != null)
        {
            timeEvent.Reset();
        }

        // Duration is the lot's timeout minus the current server time, in whatever units both use;
        // for example, 1000 and 940 give 60. The label updates once per interval and ignores time
        // scale.
        timeEvent = SingleInstance.MonoSingleInstanceDontDestroy<SmartTimer>.instance.Subscribe(_info.m_timeout-Helpers.serverTime, false, TimeEventType.IngoreTimeScale)
            .SetIntervalTime(1f, null)
            .OnUpdate(x =>
            {
                m_TimeOut.text = TimeUtility.TimeToChineseString(x.surplusTimeRound);
            }).Start();
    }

    public void UpdateBidding(int cur)
    {
        Info.m_bidding = cur;
        m_MyBidding.text = cur.ToString();
    }

    /// <summary>
    /// Updates the total as well, for when the lot's total has changed along with the player's bid.
    /// </summary>
    public void UpdateBidding(int cur, int max)
    {
        Info.m_bidding = cur;
        Info.m_total = max;
        m_MyBidding.text = cur.ToString();
        m_Total.text = max.ToString();
    }

    void AuctionBtnCallBack(GameObject sender)
    {
        if (m_Info!=null)
        {
            // Raises the bidding event that UIAuctionFace routes to its bidding panel; nothing is
            // raised before a lot has been set.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<GuildAuctionInfo, bool>(UIEventEnum.GuildAuctionBidding,m_Info, true);
        }
    }

    void AuctionItemCallBack(GameObject sender)
    {
        if (m_Info != null)
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, m_Info.m_item, false);
        }
    }

}
