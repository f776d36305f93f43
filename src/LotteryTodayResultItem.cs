/*
 * Fills one result row from a LotteryTodayResultItemData. Order, time, periods, gold and result go
 * straight into labels, and the index field chooses which play-way labels show. Indices 70 to 73
 * use one full label. Any other index is split by 14 into a position in a localized
 * comma-separated list and a sub-type, which selects either a fixed word in m_l0 or a number in
 * m_l1.
 */
using UnityEngine;
using System;
using ProtoNetWorkMessage;

public class LotteryTodayResultItem : MonoBehaviour 
{
    [SerializeField]
    UILabel m_order;
    [SerializeField]
    UILabel m_time;
    [SerializeField]
    UILabel m_periods;
    [SerializeField]
    UILabel m_l;
    [SerializeField]
    UILabel m_l0;
    [SerializeField]
    UILabel m_l1;
    [SerializeField]
    UILabel m_gold;
    [SerializeField]
    UILabel m_result;
    [SerializeField]
    GameObject m_line;

    /// <summary>
    /// end marks the last row, whose divider line is hidden. When data is null the row is still
    /// activated, but its labels keep the text they had before.
    /// </summary>
    public void Init(LotteryTodayResultItemData data, bool end)
    {
        gameObject.SetActive(true);
        m_line.SetActive(!end);

        if (data != null)
        {
            m_order.text = data.order.ToString();
            // The time is seconds added to Helpers.GMT and is shown as hour and minute.
            DateTime time = Helpers.GMT.AddSeconds(data.time);
            m_time.text = time.Hour + ":" + time.Minute;
            m_periods.text = data.periods.ToString();
            m_gold.text = data.gold.ToString();
            m_result.text = data.result.ToString();
            switch (data.index)
            {
                case 70: //大
                    m_l0.gameObject.SetActive(false);
                    m_l1.gameObject.SetActive(false);
                    m_l.text = Helpers.Language(Define.ID_Lottery_Bigs);
                    break;
                case 71: //小
                    m_l0.gameObject.SetActive(false);
                    m_l1.gameObject.SetActive(false);
                    m_l.text = Helpers.Language(Define.ID_Lottery_Smalls);
                    break;
                case 72: // 单
                    m_l0.gameObject.SetActive(false);
                    m_l1.gameObject.SetActive(false);
                    m_l.text = Helpers.Language(Define.ID_Lottery_Singles);
                    break;
                case 73: // 双
                    m_l0.gameObject.SetActive(false);
                    m_l1.gameObject.SetActive(false);
                    m_l.text = Helpers.Language(Define.ID_Lottery_Doubles);
                    break;
                default:
                    {
                        // The quotient selects an entry from the comma-separated list, so the list
                        // needs at least index / 14 + 1 entries. Index 19 gives 1, the second
                        // entry; index 30 gives 2.
                        int index = data.index / 14;
                        m_l.text = string.Format(Helpers.Language(Define.ID_Lottery_QiuNumber), Helpers.Language(Define.ID_Lottery_QiuList).Split(',')[index]);
                        // The remainder picks the sub-label: 0 to 3 show a fixed word in m_l0, and
                        // anything higher shows the number remainder - 4 in m_l1. So index 19
                        // (remainder 5) shows 1, and index 30 (remainder 2) shows the Single text.
                        index = data.index % 14;
                        switch (index)
                        {
                            case 0:
                                m_l0.gameObject.SetActive(true);
                                m_l1.gameObject.SetActive(false);
                                m_l0.text = Helpers.Language(Define.ID_Lottery_Big);
                                break;
                            case 1:
                                m_l0.gameObject.SetActive(true);
                                m_l1.gameObject.SetActive(false);
                                m_l0.text = Helpers.Language(Define.ID_Lottery_Small);
                                break;
                            case 2:
                                m_l0.gameObject.SetActive(true);
                                m_l1.gameObject.SetActive(false);
                                m_l0.text = Helpers.Language(Define.ID_Lottery_Single);
                                break;
                            case 3:
                                m_l0.gameObject.SetActive(true);
                                m_l1.gameObject.SetActive(false);
                                m_l0.text = Helpers.Language(Define.ID_Lottery_Double);
                                break;
                            default:
                                m_l0.gameObject.SetActive(false);
                                m_l1.gameObject.SetActive(true);
                                m_l1.text = (index - 4).ToString();
                                break;
                        }
                    }
                    break;
            }
        }
    }

    public void UnInit()
    {
        gameObject.SetActive(false);
    }
}
