/*
 * Shows the player's bets for the lottery activity. Each Lottery_Refresh received while the object
 * is active restarts the ShowItem coroutine. That coroutine resets the scroll view, fills the
 * summary labels and rebuilds one row per bet record from a reusable pool, waiting 0.02 s between
 * steps so the build is spread over frames.
 */
using SingleInstance;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;

public class LotteryRecord : MonoBehaviour
{
    [SerializeField]
    UILabel m_title = null;
    [SerializeField]
    UILabel m_periodsTitle = null;
    [SerializeField]
    UILabel m_periods = null;
    [SerializeField]
    UILabel m_orderTitle = null;
    [SerializeField]
    UILabel m_order = null;
    [SerializeField]
    UILabel m_goldTitle = null;
    [SerializeField]
    UILabel m_gold = null;

    [SerializeField]
    UIScrollView m_view = null;
    [SerializeField]
    UIGrid m_gird = null;
    /// <summary>
    /// Row pool in which element 0 is the template cloned when more rows are needed. The list must
    /// therefore hold at least one item whenever the records outnumber it.
    /// </summary>
    [SerializeField]
    List<LotteryRecordItem> m_items = null;
    [SerializeField]
    UILabel m_betTips = null;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Lottery_Refresh, Refresh);
    }

    private void Start()
    {
        m_title.text = Helpers.Language(Define.ID_Lottery_NewOrderTitle);
        m_periodsTitle.text = Helpers.Language(Define.ID_Lottery_QiNumberTitle);
        m_orderTitle.text = Helpers.Language(Define.ID_Lottery_CountTitle);
        m_goldTitle.text = Helpers.Language(Define.ID_Lottery_BetGoldTitle);
        m_betTips.text = Helpers.Language(Define.ID_Lottery_NotBetTips);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Lottery_Refresh, Refresh);
    }

    void Refresh()
    {
        // Does nothing while the object is inactive. StopCoroutine with the name stops a ShowItem
        // run started with the name, so a refresh in the middle of a build restarts it instead of
        // running two builds at once.
        if (this.gameObject.activeInHierarchy)
        {
            StopCoroutine("ShowItem");
            StartCoroutine("ShowItem");
        }
    }

    IEnumerator ShowItem()
    {
        // Moves the list back to the top and removes any SpringPanel so a running spring motion
        // cannot pull the view away again.
        m_view.transform.localPosition = Vector3.zero;
        m_view.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        SpringPanel sp = m_view.GetComponent<SpringPanel>();
        if (sp != null)
            DestroyImmediate(sp);

        yield return new WaitForSeconds(0.02f);

        LotteryActivityData data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData;
        if (data != null)
        {
            // The not-bet tip appears only when count is exactly 0, while the three summary labels
            // are blank for any count of 0 or less.
            m_betTips.gameObject.SetActive(data.count == 0);
            m_periods.text = data.count <= 0 ? string.Empty : string.Format(Helpers.Language(Define.ID_Lottery_QiNumber), data.orderPeriods);
            m_order.text = data.count <= 0 ? string.Empty : string.Format(Helpers.Language(Define.ID_Lottery_CountOrderTitle), data.count);
            m_gold.text = data.count <= 0 ? string.Empty : data.goldCount.ToString();

            yield return new WaitForSeconds(0.02f);

            // Rows beyond the record count are deactivated but kept for reuse.
            for (int i = data.record.Count; i < m_items.Count; i++)
            {
                m_items[i].UnInit();
            }

            for (int i = 0; i < data.record.Count; i++)
            {
                if (i >= m_items.Count)
                {
                    // Clones share the template's parent, with scale and rotation reset so they
                    // match the existing rows.
                    LotteryRecordItem item = Instantiate(m_items[0]) as LotteryRecordItem;
                    item.transform.parent = m_items[0].transform.parent;
                    item.transform.localScale = Vector3.one;
                    item.transform.localRotation = Quaternion.identity;
                    m_items.Add(item);
                }

                // The last row is flagged so it hides its divider line.
                m_items[i].Init(data.record[i], i == (data.record.Count - 1));

                // Rows are placed one cell height apart going down. With cellHeight 50, row 3 sits
                // at y = -150.
                m_items[i].transform.localPosition = Vector3.down * m_gird.cellHeight * i;

                yield return new WaitForSeconds(0.02f);
            }
        }

        yield return 0;
    }
}
