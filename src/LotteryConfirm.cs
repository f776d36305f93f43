/*
 * Shows a confirmation list of the bets gathered by LotteryHome.SureOnClick and submits them to
 * the map server. OnInit sizes the row list to the bet count, fills each row, sums the stakes and
 * resets the scroll view to its start. SureOnClick first rechecks the lottery stage and seal time,
 * then the player's gold and the per-bet limits. Only after that does it send one bet message for
 * the current period and disable the confirm button.
 */
using UnityEngine;
using System.Collections.Generic;

public class LotteryConfirm : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_codeTitle;
    [SerializeField]
    private UILabel m_obbsTitle;
    [SerializeField]
    private UILabel m_goldTitle;

    [SerializeField]
    private UILabel m_orderCount;
    [SerializeField]
    private UILabel m_goldCount;

    [SerializeField]
    private UILabel m_sure;

    [SerializeField]
    private UIScrollView m_view;
    [SerializeField]
    private UIGrid m_grid;

    [SerializeField]
    private List<LotteryConfirmItem> m_item;

    private List<LotteryItem> m_list;

    void Start()
    {
        m_title.text = Helpers.Language(Define.ID_Lottery_ConfirmTitle);
        m_codeTitle.text = Helpers.Language(Define.ID_Lottery_ConfirmCodeTitle);
        m_obbsTitle.text = Helpers.Language(Define.ID_Lottery_ConfirmObbsTitle);
        m_goldTitle.text = Helpers.Language(Define.ID_Lottery_ConfirmGoldTitle);
    }

    public void OnShow()
    {
        gameObject.SetActive(true);
    }

    public void OnInit(ref List<LotteryItem> item)
    {
        // m_list holds a reference to the caller's list, so SureOnClick later reads the same
        // LotteryItem objects and their current input values.
        m_list = item;

        m_orderCount.text = string.Format(Helpers.Language(Define.ID_Lottery_ConfirmOrderCount), item.Count);

        int gold = 0;

        // The loop walks all of m_item and hides any row at or beyond item.Count. The last filled
        // row is told it is the end, so its divider is hidden.
        Helpers.Constitute(ref m_item, item.Count, true);

        for (int i = 0; i < m_item.Count; ++i )
        {
            if (i < item.Count)
            {
                gold += item[i].stakeGold;
                m_item[i].Init(item[i], i == item.Count - 1);
            }
            else
            {
                m_item[i].UnInit();
            }
        }
        m_grid.repositionNow = true;
        m_goldCount.text = string.Format(Helpers.Language(Define.ID_Lottery_ConfirmGoldCount), gold);
        m_sure.GetComponentInParent<UIButton>().isEnabled = true;
        m_sure.applyGradient = true;
        m_sure.text = Helpers.Language(Define.ID_Lottery_ConfirmSure);

        // Resetting position and clip offset together puts the scroll view back at its start. An
        // existing SpringPanel is destroyed at once so a leftover spring motion does not pull the
        // view away again.
        m_view.transform.localPosition = Vector3.zero;
        m_view.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        SpringPanel panel = m_view.GetComponent<SpringPanel>();
        if (panel != null)
        {
            DestroyImmediate(panel);
        }
    }

    public void OnHide()
    {
        gameObject.SetActive(false);
    }

    public void SureOnClick()
    {
        LotteryActivityData l = (SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData);

        if (l != null)
        {
            if (l != null && l.stage == 0)
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_Lottery_ForbidTime));
                return;
            }
            // Seconds left until betting is sealed, clamped at zero, so a seal time already past
            // also counts as sealed.
            int time = (int)l.sealTime - (int)Helpers.serverTime;
            time = time <= 0 ? 0 : time;
            if (time == 0)
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_Lottery_YetSealBet));
                return;
            }
        }

        // m_shishicai_min_max holds the per-bet minimum and maximum separated by a comma or
        // semicolon; for example "10,5000" gives min 10 and max 5000.
        string[] tmp = Helpers.globalVariable.m_shishicai_min_max.Split(new char[] { ',', ';' });
        int min = int.Parse(tmp[0]);
        int max = int.Parse(tmp[1]);

        // Every stake is added to sum, but isTips only records whether at least one stake lies
        // outside min to max. Once it is set, later entries skip the check.
        bool isTips = false;

        int sum = 0;
        for (int i = 0; i < m_list.Count; ++i)
        {
            sum += m_list[i].stakeGold;
            if (!isTips)
            {
                if (m_list[i].stakeGold < min || m_list[i].stakeGold > max)
                {
                    isTips = true;
                }
            }
        }

        // Too little gold is reported before the limit message. The bet is sent only when both
        // checks pass and the lottery activity was found.
        if (sum > Helpers.playerData.m_gold)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(Define.ID_Lottery_GoldLess));
        }
        else if (isTips)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(Define.ID_Lottery_GoldLimit), min, max));
        }
        else if (l != null)
        {
            ProtoNetWorkMessage.c2gs_bet_lottery bet = new ProtoNetWorkMessage.c2gs_bet_lottery();
            bet.period_number = l.periods;
            for (int i = 0; i < m_list.Count; ++i)
            {
                ProtoNetWorkMessage.bet_info info = new ProtoNetWorkMessage.bet_info();
                info.index = m_list[i].index;
                info.count = m_list[i].stakeGold;
                bet.bet_list.Add(info);
            }
            SingleInstance.SingleInstance<MapServer>.instance.Send(bet, ProtoNetWorkMessage.GameCode.cmd_c2gs_bet_lottery);

            // Disabling the button after sending keeps the same list from being submitted twice;
            // OnInit enables it again for the next showing.
            m_sure.GetComponentInParent<UIButton>().isEnabled = false;
            m_sure.applyGradient = false;
            m_sure.text = Helpers.Language(Define.ID_Lottery_YetConfirmSure);
        }
    }

    public void CloseOnClick()
    {
        OnHide();
    }
}
