/*
 * Handles the enter button of a copy-map panel: it keeps the map most recently broadcast through
 * the CopyMap_Selete UI event and, on click, decides whether the player may go in. Click checks a
 * weekday restriction for ComeWell maps, then the entry level, then the remaining entry count.
 * With entries left it sends a pre-enter request at once; with none left it offers to spend a held
 * item, offers to buy another attempt, or reports that none remain. Buy sends a purchase message
 * and then, after a short coroutine delay, the same pre-enter request. SetInfo must run before
 * Click, because m_map starts out null.
 */
using UnityEngine;
using System.Collections;
using System;
using SingleInstance;

public class UICopyMapEnterButton : MonoBehaviour
{
    /// <summary>
    /// Map currently targeted. Only SetInfo sets it; Click, Buy and WaitEnter all read it.
    /// </summary>
    private CopyMap m_map;

    public void Awake()
    {
        // Paired with the removal in OnDestroy, so the manager stops calling SetInfo once this
        // button is destroyed.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<CopyMap>(UIEventEnum.CopyMap_Selete, SetInfo);
    }
    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<CopyMap>(UIEventEnum.CopyMap_Selete, SetInfo);
    }
    private void SetInfo(CopyMap map)
    {
        m_map = map;
    }

    public void Click()
    {
        // The weekday gate applies only to ComeWell maps with a non-empty m_dayList. Other maps,
        // and ComeWell maps with an empty or null list, go straight to the level check.
        if(m_map.m_dayList != null  &&  m_map.m_dayList.Count > 0 && m_map.m_info.m_mapType == (int)CommonEnum.DuplicateType.ComeWell)
        {
            // Rebuilds the current local time from serverTime, read as seconds since the Unix
            // epoch. The epoch is converted to local time, then serverTime * 10,000,000 ticks of
            // 100 ns are added. For example, serverTime 86400 adds exactly one day.
            DateTime now = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            now = now.Add(new TimeSpan(Helpers.serverTime* 10000000));
            string text = SingleInstance<LanguageManager>.instance.GetValueById(901119);
            int dayOfWeek = (int)now.DayOfWeek;
            // DayOfWeek numbers Sunday as 0. Moving it to 7 gives Monday = 1 through Sunday = 7,
            // and that value is the one looked up in m_dayList.
            if(dayOfWeek == 0)
            {
                dayOfWeek += 7;
            }
            // If today is not listed, a one-button hint is shown and Click returns, so the level
            // and count checks never run.
            if(m_map.m_dayList.Contains((short)dayOfWeek) == false)
            {
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.OneButton, text, Helpers.Language(70001), () =>
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                    });
                return;
            }
        }
        // The player's level must be at least m_enterLevel. Below that, only a NewMessage event is
        // raised.
        if(m_map.m_info.m_enterLevel <= Helpers.level)
        {
            // Only a count of exactly zero leads to the three prompts below. Any other value sends
            // the pre-enter request.
            if (m_map.m_remainCount == 0)
            {
                // Holding the item 20000203 takes precedence over buying, and this dialog shows no
                // price. Its confirm button also calls Buy.
                if (UIHelper.GetItemNumber(20000203) > 0)
                {
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.TwoButton, SingleInstance<LanguageManager>.instance.GetValueById(40045),
                            SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
                            {
                                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                            }, SingleInstance<LanguageManager>.instance.GetValueById(70001), () =>
                            {
                                Buy();
                            });
                }
                else if (m_map.m_canBuyCount - m_map.m_buyCount > 0)
                {
                    // Purchase branch, taken while m_canBuyCount - m_buyCount is above zero. "{0}"
                    // is only a placeholder that both paths below overwrite.
                    string text = "{0}";
                    // m_buy_price is a ';'-separated list indexed by the purchase number
                    // m_buyCount, so it needs at least m_canBuyCount entries. For example,
                    // "10;20;50" with m_buyCount 1 gives a price of 20.
                    string[] cost = m_map.m_info.m_buy_price.Split(';');
                    int vip = SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel;
                    // Purchases still allowed, shown to the player as the third format argument.
                    int time = m_map.m_canBuyCount - m_map.m_buyCount;
                    int allTime = m_map.m_canBuyCount;
                    int diam = 0;
                    int bindDiam = 0;
                    // With a bound-currency price list, text 70123 takes four arguments: price,
                    // VIP level, remaining purchases and bound price, with both prices read at the
                    // same index. Otherwise text 10131 takes the first three.
                    if (!string.IsNullOrEmpty(m_map.m_info.m_bind_buy_price))
                    {
                        string[] bindCost = m_map.m_info.m_bind_buy_price.Split(';');
                        text = SingleInstance<LanguageManager>.instance.GetValueById(70123);
                        diam = int.Parse(cost[m_map.m_buyCount]);
                        bindDiam = int.Parse(bindCost[m_map.m_buyCount]);
                        text = string.Format(text, diam, vip, time, bindDiam);
                    }
                    else
                    {
                        text = SingleInstance<LanguageManager>.instance.GetValueById(10131);
                        diam = int.Parse(cost[m_map.m_buyCount]);
                        text = string.Format(text, diam, vip, time);
                    }
                    // Cancel only closes the hint. Confirm calls Buy, which closes the hint
                    // itself.
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.TwoButton, text,
                        SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
                        {
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                        }, SingleInstance<LanguageManager>.instance.GetValueById(300014), () =>
                        {
                            Buy();
                        });
                }
                else
                {
                    // No entries, no item and no purchases left, so the player gets an
                    // acknowledgement only.
                    string text = SingleInstance<LanguageManager>.instance.GetValueById(70122);
                    string button = SingleInstance<LanguageManager>.instance.GetValueById(70001);
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.OneButton, text, button, () =>
                        {
                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                        });
                }
            }
            else
            {
                // Entries remain, so the server is asked to enter the map. WanMoDian maps use
                // PCMT_DEFAULT and every other type uses PCMT_CHARBACK. WaitEnter makes the same
                // choice, so both paths send an identical request.
                ProtoNetWorkMessage.c2gs_pre_enter_copy_map msg = new ProtoNetWorkMessage.c2gs_pre_enter_copy_map();
                msg.copy_id = m_map.m_info.m_id;
                if (m_map.m_info.m_mapType == (int)CommonEnum.DuplicateType.WanMoDian)
                {
                    msg.enter_type = (int)ProtoNetWorkMessage.PRE_COPY_MAP_TYPE.PCMT_DEFAULT;
                }
                else
                {
                    msg.enter_type = (int)ProtoNetWorkMessage.PRE_COPY_MAP_TYPE.PCMT_CHARBACK;
                }
                SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_copy_map);
            }

        }
        else
        {
            string message = SingleInstance<LanguageManager>.instance.GetValueById(70062);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, message);
        }
    }
    /// <summary>
    /// Identifies the map by m_mapID, while both pre-enter requests use m_info.m_id.
    /// </summary>
    private void Buy()
    {
        ProtoNetWorkMessage.c2gs_buy_copy_map_cd msg = new ProtoNetWorkMessage.c2gs_buy_copy_map_cd();
        msg.copy_id = m_map.m_mapID;
        SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_buy_copy_map_cd);
        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();

        // The enter request is not sent here. It is deferred to the coroutine so that it follows
        // the purchase message.
        StartCoroutine(WaitEnter());
    }
    private IEnumerator WaitEnter()
    {
        // Nothing checks for a reply to the purchase. This 0.2 s delay is the only ordering
        // between the two messages.
        yield return new WaitForSeconds(0.2f);
        ProtoNetWorkMessage.c2gs_pre_enter_copy_map msg1 = new ProtoNetWorkMessage.c2gs_pre_enter_copy_map();
        msg1.copy_id = m_map.m_info.m_id;
        if (m_map.m_info.m_mapType == (int)CommonEnum.DuplicateType.WanMoDian)
        {
            msg1.enter_type = (int)ProtoNetWorkMessage.PRE_COPY_MAP_TYPE.PCMT_DEFAULT;
        }
        else
        {
            msg1.enter_type = (int)ProtoNetWorkMessage.PRE_COPY_MAP_TYPE.PCMT_CHARBACK;
        }
        SingleInstance<MapServer>.instance.Send(msg1, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_copy_map);
    }
}
