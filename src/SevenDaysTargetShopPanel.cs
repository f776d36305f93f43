/*
 * Shows the limited-purchase shop for one day. SevenDaysTargetShopPanel takes a list of
 * SevenactiveShopData and gives each entry to a SevenDaysTargetShopItem. Each item shows price,
 * stock left, level and VIP limits, a live countdown to the entry's end time, and a sold-out or
 * ended state. Clicking an item's icon opens BuyManager with a quantity cap. The confirm callback
 * re-checks unlock, limits, stock, time and gold in order before sending the purchase request.
 */
using ProtoNetWorkMessage;

using System;
using System.Collections.Generic;

using UnityEngine;

public class SevenDaysTargetShopItem : MonoBehaviour
{
    #region member variable
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UILabel m_number;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_price;
    [SerializeField]
    private UILabel m_surplusNumber;
    [SerializeField]
    private UILabel m_time;
    [SerializeField]
    private UILabel m_limit;
    [SerializeField]
    private UILabel m_state;

    /// <summary>
    /// Entry shown by this row. Update, LevelOrVipChange and ButtonOnClick read its def, so they
    /// rely on Init having set an entry with a def.
    /// </summary>
    private SevenactiveShopData m_data;
    #endregion

    #region private function
    private void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SevenDaysShopLevelVipChange, LevelOrVipChange);
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SevenDaysShopSurplusChange, SurplusChange);

        // The icon is the buy button; ButtonOnClick ignores the sender it is given.
        UIEventListener.Get(m_icon.gameObject).onClick = ButtonOnClick;
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SevenDaysShopLevelVipChange, LevelOrVipChange);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SevenDaysShopSurplusChange, SurplusChange);

        UIEventListener.Get(m_icon.gameObject).onClick = null;
    }
    #endregion

    #region public function
    public void Init(SevenactiveShopData data)
    {
        gameObject.SetActive(true);

        m_data = data;

        if(m_data != null && m_data.def != null)
        {
            // Zero stock shows the bought-out text. Otherwise the state is empty until endTime has
            // passed, after which the ended text is shown.
            m_state.text = m_data.surplus != 0 ? m_data.endTime >= Helpers.serverTime ? string.Empty : Helpers.Language(Define.ID_SevenDaysTarget_YetEnd) : Helpers.Language(Define.ID_SevenDaysTarget_YetBuy);
            m_icon.spriteName = m_data.prop.def.m_bagicon;
            m_number.text = m_data.prop.number.ToString();
            m_name.text = SingleInstance<Helpers>.instance.GetStringByQuality(m_data.prop.def.m_name, m_data.prop.def.m_quality);
            m_price.text = m_data.def.m_sell.ToString();
            m_surplusNumber.text = string.Format(Helpers.Language(Define.ID_SevenDaysTarget_BuyNumber), m_data.surplus);

            // With both limits set, the result is the level text, the separator, then the VIP
            // text. With one limit, only that part is shown. With neither, the format receives an
            // empty string.
            string level = m_data.def.m_levelLimit <= 0 ? string.Empty : string.Format(Helpers.Language(Define.ID_SevenDaysTarget_BuyLimitLevel), m_data.def.m_levelLimit);
            string vip = m_data.def.m_vipLimit <= 0 ? string.Empty : string.Format(Helpers.Language(Define.ID_SevenDaysTarget_BuyLimitVip), m_data.def.m_vipLimit);

            if (m_data.def.m_levelLimit > 0 && m_data.def.m_vipLimit > 0)
            {
                level += Helpers.Language(Define.ID_SevenDaysTarget_BuyLimitSymbol);
                level += vip;
            }
            else
            {
                level += vip;
            }

            m_limit.text = string.Format(Helpers.Language(Define.ID_SevenDaysTarget_BuyLimit), level);

            // Red if the player is below either limit. Because a limit of 0 or less is met by any
            // non-negative level, a missing limit alone never turns it red.
            m_limit.color = Helpers.playerData.m_info.m_level < m_data.def.m_levelLimit || Helpers.playerData.m_info.m_vipLevel < m_data.def.m_vipLimit ? Color.red : Color.green;
        }
    }

    public void UnInit()
    {
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (m_data != null)
        {
            SevenDaysTargetData day = SingleInstance<SevenDaysTargetDataManager>.instance.GetSeverDaysTarget(m_data.def.m_day);

            // A locked day shows zero time. When the day lookup returns null, the label is left
            // unchanged.
            if (day != null && day.unlock)
            {
                long time = m_data.endTime - Helpers.serverTime;

                time = time <= 0 ? 0 : time;
                
                // Hours are not folded into days, so 30 hours left shows as 30 h and not 1 day 6
                // h.
                long h = time / Helpers.PerHourTime;

                time %= Helpers.PerHourTime;

                long m = time / Helpers.PerMinute;

                long s = time % Helpers.PerMinute;

                m_time.text = string.Format(Helpers.Language(Define.ID_SevenDaysTarget_ShopTime), h, m, s);
            }
            else if(day != null)
            {
                m_time.text = string.Format(Helpers.Language(Define.ID_SevenDaysTarget_ShopTime), 0, 0, 0);
            }
        }
    }

    private void SurplusChange(int shopId)
    {
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        // Only the row for the shop id in the event updates its text. It reads surplus from the
        // shared entry, which is assumed to be already changed.
        if (m_data != null && m_data.def.m_id == shopId)
        {
            m_state.text = m_data.surplus != 0 ? m_data.endTime >= Helpers.serverTime ? string.Empty : Helpers.Language(Define.ID_SevenDaysTarget_YetEnd) : Helpers.Language(Define.ID_SevenDaysTarget_YetBuy);
            m_surplusNumber.text = string.Format(Helpers.Language(Define.ID_SevenDaysTarget_BuyNumber), m_data.surplus);
        }
    }

    private void LevelOrVipChange()
    {
        if (gameObject.activeInHierarchy == false)
        {
            return;
        }

        m_limit.color = Helpers.playerData.m_info.m_level < m_data.def.m_levelLimit || Helpers.playerData.m_info.m_vipLevel < m_data.def.m_vipLimit ? Color.red : Color.green;
    }

    public void ButtonOnClick(GameObject sender)
    {
        SevenDaysTargetData data = SingleInstance<SevenDaysTargetDataManager>.instance.GetSeverDaysTarget(m_data.def.m_day);

        if (m_data != null && m_data.def != null && data != null)
        {     
            // A price of 0 or less is treated as 1 to avoid dividing by zero. For example, gold
            // 250, sell 100 and surplus 3 gives max = min(2, 3) = 2. Sell 0 gives max = min(gold,
            // surplus).
            int price = m_data.def.m_sell <= 0 ? 1 : m_data.def.m_sell;
            int max = Helpers.playerData.m_gold / price;
            max = max >= m_data.surplus ? m_data.surplus : max;

            // The callback receives the chosen quantity i. The checks run in order, and the first
            // failure shows its tip and sends nothing.
            SingleInstance<BuyManager>.instance.Buy(m_data.prop.id, max, m_data.def.m_sell, string.Empty, (i) =>
            {
                // p uses the floored price, so with a sell of 0 each unit counts as 1 gold in the
                // gold check.
                int p = i * price;

                if (data.unlock == false)
                {
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_SevenDaysTarget_UnlockTips));

                    return;
                }

                if (Helpers.playerData.m_info.m_level < m_data.def.m_levelLimit)
                {
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_SevenDaysTarget_BuyLevelLimitTips));

                    return;
                }
                else if (Helpers.playerData.m_info.m_vipLevel < m_data.def.m_vipLimit)
                {
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_SevenDaysTarget_BuyVipLimitTips));

                    return;
                }
                else if (m_data.surplus == 0)
                {
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_SevenDaysTarget_BuySurplusLess));

                    return;
                }
                else if (m_data.endTime < Helpers.serverTime)
                {
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_SevenDaysTarget_BuyTimeEnd));

                    return;
                }
                else if (p > Helpers.playerData.m_gold)
                {
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_SevenDaysTarget_BuyGoldLimitTips));

                    return;
                }
                else
                {
                    // The request carries the shop def id and the chosen quantity. Stock and gold
                    // changes are expected to arrive through later events.
                    c2gs_buy_limited_item send = new c2gs_buy_limited_item();
                    send.good_id = m_data.def.m_id;
                    send.count = i;
                    SingleInstance<MapServer>.instance.Send(send, GameCode.cmd_c2gs_buy_limited_item);
                }
            }, true);
        }
    }
    #endregion
}

/// <summary>
/// Container that rebuilds its shop rows from the list given to Init and resets its scroll view.
/// </summary>
public class SevenDaysTargetShopPanel : MonoBehaviour
{
    #region member variable
    [SerializeField]
    private UIPanel m_panel;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private List<SevenDaysTargetShopItem> m_items;

    private List<SevenactiveShopData> m_data;
    #endregion

    #region private function
    private void Start()
    {
        m_title.text = Helpers.Language(Define.ID_SevenDaysTarget_ShopTitle);
    }
    #endregion

    #region public function
    /// <summary>
    /// Activated first, matching the reward panel. A null list leaves the rows and scroll position
    /// as they were.
    /// </summary>
    public void Init(List<SevenactiveShopData> data)
    {
        gameObject.SetActive(true);

        m_data = data;

        if (m_data != null)
        {
            Refresh();

            if (m_panel != null)
            {
                m_panel.transform.localPosition = Vector3.zero;
                m_panel.clipOffset = Vector2.zero;

                SpringPanel sp = m_panel.GetComponent<SpringPanel>();
                if (sp != null)
                {
                    sp.target = Vector3.zero;
                }
            }
        }
    }

    public void UnInit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Called only from Init after a non-null check, so m_data is set here. Unlike the reward
    /// panel, there is no event that triggers a rebuild.
    /// </summary>
    private void Refresh()
    {
        Helpers.Constitute(ref m_items, m_data.Count, true);
        for (int i = 0; i < m_items.Count; i++)
        {
            if (i < m_data.Count)
            {
                m_items[i].Init(m_data[i]);
            }
            else
            {
                m_items[i].UnInit();
            }
        }
        m_grid.repositionNow = true;
    }
    #endregion
}
