/*
 * Holds guild shop item data received from the server and drives the shop panel that shows it.
 * GuildShopData.Init copies one league_shop_item and resolves its ItemDef. GuildShopFace.InitData
 * runs on the Guild_Shop_Ref event, pushes the GuildInfo shop list into GuildShopList and restarts
 * the refresh countdown. Update compares that deadline with the current server time each frame
 * and, once it passes, requests fresh shop items; isOpen limits this to one request per refresh
 * and none after the panel is closed.
 */
using System;
using UnityEngine;

public class GuildShopData
{
    public ItemDef m_def;
    public int m_id;
    public int m_itemID;

    public int m_priceType;
    public int m_price;     // 原价

    public int m_sellPrice;

    public int m_limit;
    public int m_order;

    public void Init(ProtoNetWorkMessage.league_shop_item item)
    {
        m_id = item.shop_id;
        m_itemID = item.item_data_id;
        // The definition is looked up once here; GuildShopNode reads its icon, quality and name
        // from it.
        m_def = SingleInstance<ItemDefManager>.instance.GetDataByID(m_itemID);
        m_priceType = item.price_type;
        m_price = item.price;
        m_sellPrice = item.sell_price;
        m_limit = item.limit;
        m_order = item.order;
    }
}

public class GuildShopFace : MonoBehaviour
{
    [SerializeField]
    private UILabel m_time;
    [SerializeField]
    private UILabel m_hund;
    [SerializeField]
    private GuildShopList m_list;
    [SerializeField]
    private GameObject m_ruleTips;

    /// <summary>
    /// Refresh deadline: Helpers.GMT plus m_shopTime seconds, on the same base that Update adds
    /// serverTime to.
    /// </summary>
    private DateTime m_dt;
    private bool isOpen;

    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_Shop_Ref, InitData);
        m_dt = Helpers.GMT;
        m_dt = m_dt.AddSeconds(SingleInstance<GuildInfo>.instance.m_shopTime);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_Shop_Ref, InitData);
    }

    void Start()
    {
    }

    public void InitData()
    {
        m_dt = Helpers.GMT;
        m_dt = m_dt.AddSeconds(SingleInstance<GuildInfo>.instance.m_shopTime);
        m_hund.text = SingleInstance<GuildInfo>.instance.m_roleDevote.ToString();
        m_list.SetList(SingleInstance<GuildInfo>.instance.m_guildShop);
        isOpen = true;

        transform.FindChild("tip").GetComponent<UILabel>().text = "[u]" + Helpers.Language(930031) + "[/u]";
    }

    public void BackBtnCallBack()
    {
        gameObject.SetActive(false);
        // Clearing isOpen stops Update from requesting a refresh while the panel is hidden.
        isOpen = false;
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Ref_Info);
    }
    public void RuleBtnCallBack()
    {
        m_ruleTips.SetActive(true);
        m_ruleTips.transform.GetComponentInChildren<UILabel>().text = Helpers.Language(930031);
        // The language text marks line breaks with a literal /n, which is turned into a real
        // newline here.
        m_ruleTips.transform.FindChild("GameObject").GetComponentInChildren<UILabel>().text = Helpers.Language(930032).Replace("/n","\n");
    }

    void Update()
    {
        DateTime nowTime = Helpers.GMT;
        nowTime = nowTime.AddSeconds(Helpers.serverTime);
        // Remaining time in ticks. Example: m_shopTime 3700 and serverTime 100 give 3600 seconds,
        // shown as 1:0:0, since the fields are not zero-padded.
        long t = m_dt.ToUniversalTime().Ticks - nowTime.ToUniversalTime().Ticks;
        if (t > 0)
        {
            TimeSpan ts = new TimeSpan(t);
            m_time.text = string.Format("{0}:{1}:{2}", ts.Hours, ts.Minutes, ts.Seconds);
        }
        else if(isOpen)
        {
            // The deadline has passed, so the item list is requested once; InitData sets isOpen
            // again when the refreshed list arrives.
            var msg = new ProtoNetWorkMessage.c2gs_get_leagueshop_items();
            SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_get_leagueshop_items);
            isOpen = false;
        }
    }
}
