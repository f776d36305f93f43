/*
 * Keeps the copy map last sent by the CopyMap_Selete event and offers a purchase for it on Click.
 * m_buy_price is a semicolon list of prices indexed by m_buyCount, so "10;20;40" with m_buyCount 1
 * costs 20. Click shows either a notice that no purchases remain or a confirm dialog whose confirm
 * button calls Buy. Buy checks the player's gold and sends c2gs_buy_copy_map_cd.
 */
using UnityEngine;
using System;
using ProtoNetWorkMessage;
using UnityCommon.SingleInstance;
using UnityCommon.DebugTools;
using DebugTools = UnityCommon.DebugTools;

/// <summary>
/// 购买按钮
/// </summary>
public class UIBuyButton : MonoBehaviour
{
    CopyMap m_map;

    void Awake()
    {
        // Added here and removed in OnDestroy with the same handler, so the event manager keeps no
        // reference to a destroyed button.
        SingleInstance<UIEventManager>.instance.AddEvent<CopyMap>(UIEventEnum.CopyMap_Selete, SetInfo);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<CopyMap>(UIEventEnum.CopyMap_Selete, SetInfo);
    }

    private void SetInfo(CopyMap map)
    {
        m_map = map;
    }


    private void Buy()
    {
        
        string buyStr = m_map.m_info.m_buy_price;
        string[] strList = buyStr.Split(';');

        // Buy reads the price again at the current count; int.Parse throws if that entry is not a
        // number.
        int count = int.Parse(strList[m_map.m_buyCount]);

        if (SingleInstance<GameGlobalData>.instance.playerData.m_gold >= count)
        {
            c2gs_buy_copy_map_cd cs = new c2gs_buy_copy_map_cd();
            cs.copy_id = m_map.m_mapID;
            SingleInstance<MapServer>.instance.Send(cs, ProtoNetWorkMessage.GameCode.cmd_c2gs_buy_copy_map_cd);
            // The dialog is closed only after a send; with too little gold, UIHelper.ShowNoGold is
            // called and this method does not close the dialog.
            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
        }
        else
        {
            UIHelper.ShowNoGold();
        }

    }

    /// <summary>
    /// 点击购买
    /// </summary>
    public void Click()
    {
        string str = "{0}";
        if (m_map == null)
        {
            return;
        }
        string buyStr = m_map.m_info.m_buy_price;
        string[] strList = buyStr.Split(';');
        if (strList.Length == 0)
        {
            return;
        }

        // A price is read only while purchases remain; with none left the hint below says so.
        if (strList.Length <= m_map.m_buyCount && m_map.m_canBuyCount - m_map.m_buyCount > 0)
        {
            DebugHelper.LogError(DebugTools.DebugTypeEnum.Error, "购买次数大于可购买次数");
            return;
        }

        if (m_map.m_canBuyCount - m_map.m_buyCount <= 0)
        {
            string text = SingleInstance<LanguageManager>.instance.GetValueById(100017);
            string hintText = SingleInstance<LanguageManager>.instance.GetValueById(70001);

            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>()
                .SetHint(HintType.TwoButton, text, hintText, () =>
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                    });
        }
        else
        {
            int count = int.Parse(strList[m_map.m_buyCount]);



            int vip = SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel;
            // Example: m_canBuyCount 3 and m_buyCount 1 give a leftCount of 2. Price, VIP level
            // and leftCount then fill {0}, {1} and {2} of the text.
            int leftCount = m_map.m_canBuyCount - m_map.m_buyCount;


            str = SingleInstance<LanguageManager>.instance.GetValueById(100015);
            str = string.Format(str, count, vip, leftCount);

            // The first button only closes the dialog; the second, labelled from entry 300014,
            // calls Buy.
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>()
                .SetHint(HintType.TwoButtonSureSmall, str, SingleInstance<LanguageManager>.instance.GetValueById(70002), () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                },
              SingleInstance<LanguageManager>.instance.GetValueById(300014), Buy);
        }
    }

}
