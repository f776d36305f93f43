/*
 * Static helpers for common UI tasks. They open UICommonHint dialogs with localized text and
 * format the player's currencies and item counts as colored need/have strings. They also cache the
 * OK and Cancel words and turn a duration into day, hour, minute and second text. Dialog callbacks
 * are created on first use and kept in static fields, so later calls reuse the same delegate.
 * Currency and item amounts are read from GameGlobalData's player data at call time.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;
using UnityCommon.DebugTools;

public static class UIHelper
{
    /// <summary>
    /// Created lazily by the matching Show method and never replaced afterwards.
    /// </summary>
    private static System.Action showNoGoldOk;
    private static System.Action showNoPointOkAction;
    private static System.Action showNoCoinOkAction;
    private static System.Action OnlyOkAction;

    #region 金币不够购买 需要充值

    /// <summary>
    ///  金币不够购买 需要充值
    /// </summary>
    public static void ShowNoGold()
    {
        // The OK action closes every UI and then opens recharge with an empty argument.
        UICommonHint uiCommonHint = UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
        HintType text = HintType.HintType_NeedCallBack_OK_Channel;
        string strHint = LanguageManager.instance.GetValueById(100016);
        string okButtonHint = LanguageManager.instance.GetValueById(100032);

        if (null == showNoGoldOk)
        {
            showNoGoldOk = () =>
            {
                UIManager.instance.CloseAllUI();
                SingleInstance.SingleInstance<Helpers>.instance.OpenRecharge(string.Empty);
            };
        }
        uiCommonHint.SetHint(text, strHint, okButtonHint, showNoGoldOk);
    }
    #endregion

    /// <summary>
    /// 没有足够的宝石
    /// </summary>
    public static void ShowNoPoint()
    {
        UICommonHint uiCommonHint = UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
        // The OK action only closes the hint.
        HintType text = HintType.HintType_Can_OK_Channel;

        if (null == showNoPointOkAction)
        {
            showNoPointOkAction = () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            };
        }
        uiCommonHint.SetHint(text, LanguageManager.instance.GetValueById(70137), LanguageManager.instance.GetValueById(70001), showNoPointOkAction);

    }

    public static void ShowNoCoin()
    {
        UICommonHint uiCommonHint = UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
        HintType text = HintType.HintType_Can_OK_Channel;

        string hintStr = LanguageManager.instance.GetValueById(70052);
        string confirmStr = LanguageManager.instance.GetValueById(70001);

        if (null == showNoCoinOkAction)
        {
            showNoCoinOkAction = () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            };
        }
        uiCommonHint.SetHint(text, hintStr, confirmStr, showNoCoinOkAction);

    }
    public static void ShowHintOnlyOK(string str)
    {
        UICommonHint uiCommonHint = UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
        HintType text = HintType.HintType_Can_OK_Channel;
        string strHint = str;

        string okStr = LanguageManager.instance.GetValueById(70001);

        if (null == OnlyOkAction)
        {
            OnlyOkAction = () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            };
        }
        uiCommonHint.SetHint(text, strHint, okStr, OnlyOkAction);
    }

    public static void ShowHintOkCancal(string text, System.Action cancal, System.Action ok)
    {
        // Unlike the cached helpers, the caller's callbacks are passed straight through, with the
        // cancel word paired to cancal and the OK word to ok.
        UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.HintType_NeedCallBack_OK_Cancel_Channel, text,
            LanguageManager.instance.GetValueById(70002), cancal,
            LanguageManager.instance.GetValueById(70001), ok
        );
    }

    /// <summary>
    /// 绑定金币
    /// </summary>
    public static string GetCoin(bool isNeedTransform = true)
    {
        // With isNeedTransform false the raw amount is returned; otherwise MoneyTransform shortens
        // it.
        return MoneyTransform(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin, isNeedTransform);
    }

    public static string GetGold(bool isNeedTransform = true)
    {
        return MoneyTransform(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_gold, isNeedTransform);
    }
    public static string GetBindGold(bool isNeedTransform = true)
    {
        return MoneyTransform(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindGold, isNeedTransform);
    }

    /// <summary>
    /// Used to show a required price against the player's current amount.
    /// </summary>
    public static string GetEnoughCoin(int money)
    {
        return GetEnoughMoney(money, SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin);
    }
    public static string GetEnoughGold(int money)
    {
        return GetEnoughMoney(money, SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_gold);
    }
    public static string GetEnoughBindGold(int money)
    {
        return GetEnoughMoney(money, SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindGold);
    }

    public static string GetItem(int id, int num)
    {
        ItemDef itemDef = ItemDefManager.instance.GetDataByID(id);
        // An unknown id logs an error and returns an empty string instead of throwing.
        if (itemDef == null)
        {
            DebugHelper.LogError(DebugTypeEnum.UI, "策划配的什么鬼，ID 不存在 ， id是" + id, true);
            return string.Empty;
        }

        // Sums number across every stack for the id, then colors the result red when num exceeds
        // the total and green otherwise; for example, num 5 against stacks of 2 and 1 gives a red
        // 5/3.
        List<Item> tem = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItem(id);
        int achat = 0;
        foreach (Item item in tem)
        {
            achat += item.number;
        }
        //num 根据信息配的
        if (num > achat)
            return string.Format("{0}X[ff0000]{1}/{2}[-]",itemDef.m_name,num,achat);
        else
            return string.Format("{0}X[09E127]{1}/{2}[-]", itemDef.m_name, num, achat);
    }

    public static int GetItemNumber(int id)
    {
        // Same stack sum as GetItem but without checking that the id exists.
        List<Item> tem = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageIDItem(id);
        int achat = 0;
        foreach (Item item in tem)
        {
            achat += item.number;
        }
        return achat;
    }

    static string GetEnoughMoney(int showMoney, int haveMoney)
    {
        // Both amounts go through MoneyTransform; equal amounts count as enough and are shown
        // green.
        string showString = MoneyTransform(showMoney);
        if (showMoney > haveMoney)
        {
            return string.Format("[ff0000]{0}/{1}[-]", showString, MoneyTransform(haveMoney));
        }

        return string.Format("[09E127]{0}/{1}[-]", showString, MoneyTransform(haveMoney));
    }

    public static string MoneyTransform(int money, bool isNeedTransform = true)
    {
        // Integer division by 10000. For 25000 the result is 2 plus a unit word, and the remainder
        // is dropped. For 9999, zero or negative amounts, the plain number is returned.
        int temp = money / 10000;
        if (isNeedTransform && temp > 0)
            return temp + LanguageManager.instance.GetValueById(30051);
        return money.ToString();
    }


    static string s_okStr = string.Empty;
    public static string GetOkWord()
    {
        // An empty string marks the word as not loaded yet; if the lookup itself returns empty, it
        // is looked up again on the next call.
        if (s_okStr == string.Empty)
        {
            s_okStr = LanguageManager.instance.GetValueById(70001);
        }

        return s_okStr;
    }

    static string s_cancalStr = string.Empty;
    public static string GetCancalWord()
    {
        if (s_cancalStr == string.Empty)
        {
            // Same lazy caching as GetOkWord.
            s_cancalStr = LanguageManager.instance.GetValueById(70002);
        }

        return s_cancalStr;
    }


    //将时间转换成相应时，分，秒，不需要的时间可省略
    public static string ChangeTime(long time, bool isMS = false)
    {
        string str = string.Empty;
        long timeTemp = time;
        // Milliseconds are truncated to whole seconds.
        if (isMS)
            timeTemp = timeTemp / 1000;

        // Units are taken off from the smallest up, each prepended with its suffix. Seconds,
        // minutes and hours always appear, while days appear only when non-zero. For example,
        // 90061 gives 1 day, 1 hour, 1 minute, 1 second.
        long second = timeTemp % 60;
        str = second + SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950034);
        timeTemp = timeTemp / 60;

        long miniute = timeTemp % 60;
        str = miniute + SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950033) + str;
        timeTemp = timeTemp / 60;

        long hour = timeTemp % 24;
        str = hour + SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950032) + str;
        timeTemp = timeTemp / 24;

        long day = timeTemp;
        if (day != 0)
            str = day + SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950031) + str;

        return str;
    }

    public static string ChangeTime(float time, bool isMS = false)
    {
        // The cast drops any fraction of a second before formatting.
        long temp = (long)time;
        return ChangeTime(temp, isMS);
    }
}
