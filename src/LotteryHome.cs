/*
 * Drives the main lottery betting screen, where the player types stakes into bet items. OnShow
 * builds 70 grid items beside the fixed m_itemDXDS items. SureOnClick gathers every item with a
 * positive stake and, after level, stage, repeat-bet and seal-time checks, hands that list to the
 * LotteryConfirm panel. Gold updates and bet success arrive as UI events added in Awake and
 * removed in OnDestroy, and a successful bet clears every input. The preset toggle and preset gold
 * field write into the LotteryActivityData fetched from the ActivityManager, which LotteryItem
 * also fetches when its input is selected.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LotteryHome : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private LotteryItem[] m_itemDXDS;

    [SerializeField]
    private UILabel[] m_circleTitle;

    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private List<LotteryItem> m_item;

    [SerializeField]
    private UILabel m_goldTitle;
    [SerializeField]
    private UILabel m_gold;

    [SerializeField]
    private UIToggle m_toggle;
    [SerializeField]
    private UILabel m_presetGoldTitle;
    [SerializeField]
    private UIInput m_presetGold;

    [SerializeField]
    private UILabel m_pay;
    [SerializeField]
    private UILabel m_reset;
    [SerializeField]
    private UILabel m_sure;

    [SerializeField]
    private LotteryConfirm m_confirm;

    private LotteryActivityData m_data;

    void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.Lottery_GoldUpdate, RealGoldChange);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Lottery_BetSuccess, LotteryBetSuccess);

        m_presetGold.onExit = InputChange;
    }

    void Start()
    {
        m_title.text = Helpers.Language(Define.ID_Lottery_HomeAll);
        m_goldTitle.text = Helpers.Language(Define.ID_Lottery_HomeGoldTitle);
        m_presetGoldTitle.text = Helpers.Language(Define.ID_Lottery_HomePreset);
        m_pay.text = Helpers.Language(Define.ID_Lottery_HomePay);
        m_reset.text = Helpers.Language(Define.ID_Lottery_HomeReset);
        m_sure.text = Helpers.Language(Define.ID_Lottery_HomeSure);
        // This comma-separated list also supplies the row labels in LotteryConfirmItem. It needs
        // at least as many entries as m_circleTitle, or the index runs out of range.
        string[] circleTitle = Helpers.Language(Define.ID_Lottery_QiuList).Split(new char []{','});
        for (int i = 0; i < m_circleTitle.Length; ++i )
        {
            m_circleTitle[i].text = string.Format(Helpers.Language(Define.ID_Lottery_QiuNumber), circleTitle[i]);
        }

        // m_data is fetched once in Start and may be null. Every use below checks it, and when it
        // is null the preset and stage checks are skipped.
        m_data = (SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.Lottery_GoldUpdate, RealGoldChange);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Lottery_BetSuccess, LotteryBetSuccess);
    }

    void RealGoldChange(int gold)
    {
        m_gold.text = gold.ToString();
    }

    void LotteryBetSuccess()
    {
        for (int i = 0; i < m_itemDXDS.Length; ++i )
        {
            m_itemDXDS[i].ResetInput();
        }
        for (int i = 0; i < m_item.Count; ++i )
        {
            m_item[i].ResetInput();
        }
    }

    public void OnShow()
    {
        gameObject.SetActive(true);
        m_gold.text = Helpers.playerData.m_gold.ToString();
        // Makes m_item hold 70 entries before the loop indexes 0 to 69. Each item gets its index,
        // which also fixes its label and odds.
        Helpers.Constitute(ref m_item, 70, true);

        for(int i = 0; i < 70; ++i)
        {
            m_item[i].Init(i);
        }

        m_grid.repositionNow = true;
    }

    public void OnHide()
    {
        gameObject.SetActive(false);
    }

    public void ToggleChange()
    {
        if (m_data != null)
        {
            m_data.preset = m_toggle.value;
        }
    }

    /// <summary>
    /// A preset below min or above max is clamped, written back to the input and reported with a
    /// tip; with limits 10 and 5000, typing 3 stores and shows 10. Text that is not a number leaves
    /// presetGold unchanged.
    /// </summary>
    public void InputChange()
    {
        if (m_data != null)
        {
            string[] tmp = Helpers.globalVariable.m_shishicai_min_max.Split(new char[] { ',', ';' });
            int min = int.Parse(tmp[0]);
            int max = int.Parse(tmp[1]);

            int gold = 0;
            if (int.TryParse(m_presetGold.value, out gold))
            {
                m_data.presetGold = gold;

                if (m_data.presetGold < min)
                {
                    m_data.presetGold = min;
                    m_presetGold.value = min.ToString();

                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_Lottery_GoldMinLimitTips));
                }
                else if(m_data.presetGold > max)
                {
                    m_data.presetGold = max;
                    m_presetGold.value = max.ToString();

                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_Lottery_GoldMaxLimitTips));
                }
            }
        }
    }

    public void PayOnClick()
    {
        // 充值
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UILottery>(PanelShowStyle.Nomal);

        SingleInstance.SingleInstance<Helpers>.instance.OpenRecharge(typeof(UILottery).ToString());
    }

    public void ResetOnClick()
    {
        // 重置
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).
           SetHint(HintType.BtnType_OK_Cancel, Helpers.Language(Define.ID_Lottery_HomeResetTips)
           , Helpers.Language(70002), () =>
           {
               SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
           }, Helpers.Language(70001), () =>
           {
               SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
               // Runs only after the player confirms in the hint dialog; both the fixed and the
               // grid items go back to zero.
               for (int i = 0; i < m_itemDXDS.Length; ++i)
               {
                   m_itemDXDS[i].ResetInput();
               }

               for (int i = 0; i < m_item.Count; ++i)
               {
                   m_item[i].ResetInput();
               }
           });
    }

    public void SureOnClick()
    {
        // Entry 0 is compared with the VIP level and entry 1 with the character level. Betting is
        // refused only when the player is below both, so reaching either one is enough.
        int[] viplevel_level = SingleInstance.SingleInstance<Helpers>.instance.NormalDecodeToInt(Helpers.globalVariable.m_lotteryBet_viplevel);

        if (MainCharacter.instance.m_control.Info.m_vipLevel < viplevel_level[0] && MainCharacter.instance.m_control.Info.m_level < viplevel_level[1])
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(940587), viplevel_level[1], viplevel_level[0]));
            return;
        }

        if (m_data != null && m_data.stage == 0)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_Lottery_ForbidTime));
            return;
        }

        // Items are collected in order, the fixed m_itemDXDS items first and then the grid items.
        // A stake that is zero or not a number counts as 0 and is left out.
        List<LotteryItem> item = new List<LotteryItem>();
        for (int i = 0; i < m_itemDXDS.Length; ++i)
        {
            if (m_itemDXDS[i].stakeGold > 0)
            {
                item.Add(m_itemDXDS[i]);
            }
        }
        for (int i = 0; i < m_item.Count; ++i)
        {
            if (m_item[i].stakeGold > 0)
            {
                item.Add(m_item[i]);
            }
        }
        if (item.Count > 0)
        {
            if (m_data != null && m_data.isBet)
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_Lottery_YetBet));
            }
            else
            {
                // When m_data is null, the repeat-bet and seal checks are skipped and the confirm
                // panel opens directly.
                if (m_data != null)
                {
                    int time = (int)m_data.sealTime - (int)Helpers.serverTime;
                    time = time <= 0 ? 0 : time;
                    if (time == 0)
                    {
                        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_Lottery_YetSealBet));
                        return;
                    }
                }
                m_confirm.OnShow();
                // The confirm panel receives this same list object, so it reads each item's live
                // input value.
                m_confirm.OnInit(ref item);
            }
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_Lottery_ConfirmNotTips));
        }
    }
}
