/*
 * Runs the exchange panel: the tab buttons, the list of exchange entries and the exchange record
 * labels. Clicking a tab restyles all tabs, marks the clicked one and sends an exchange-init
 * request whose type is the tab object's name parsed as an int. The TreasueHunt_RedeemInit event
 * delivers a list that is reversed, reordered by Compare and handed to RedeemList. The
 * TreasueHunt_RecordExchange event redraws the records and the current points.
 */
using System;
using UnityEngine;
using SingleInstance;
using System.Collections.Generic;
using ProtoNetWorkMessage;

/// <summary>
/// 兑换
/// </summary>
public class UIRedeem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_exchangeDes;
    [SerializeField]
    private UILabel m_curIntegral;
    [SerializeField]
    private RedeemList m_redeems;
    [SerializeField]
    private GameObject[] m_tabs;

    [SerializeField]
    private UILabel m_recrod;
    [SerializeField]
    private UIGrid m_recordGrid;
    private List<GameObject> m_recrodsList = new List<GameObject>();

    private void Start()
    {
        for (int i = 0; i < m_tabs.Length; i++)
        {
            // Each tab's GameObject name must parse as an int, because TabCallBack passes it to
            // SeleteTab.
            UIEventListener.Get(m_tabs[i]).onClick = TabCallBack;
        }

        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<List<ExchangeData>>(UIEventEnum.TreasueHunt_RedeemInit, InitTabList);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.TreasueHunt_RecordExchange, FullServerRecords);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<List<ExchangeData>>(UIEventEnum.TreasueHunt_RedeemInit, InitTabList);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.TreasueHunt_RecordExchange, FullServerRecords);
    }

    public void Init(bool b)
    {
        gameObject.SetActive(b);
        if (b)
        {
            // Points are shown when the panel opens and again after each record refresh.
            m_curIntegral.text = TreasureHuntManager.instance.Integral.ToString();
            // Each literal "/n" in the text becomes a real line break.
            m_exchangeDes.text = Helpers.Language(901563).Replace("/n", "\n");
            // Opening the panel always selects the first tab, which also sends a new request for
            // that tab's list.
            TabCallBack(m_tabs[0]);
            FullServerRecords();
        }
    }

    private void TabCallBack(GameObject go)
    {
        //初始化所有标签的图片与颜色
        foreach (GameObject o in m_tabs)
        {
            o.GetComponentInChildren<UISprite>().spriteName = "button_haoyoukuangzi5";
            o.GetComponentInChildren<UILabel>().color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        }
        //缺点在于每次点击都需要更改掉所有的图片与颜色
        //优点是当只有一个按钮时是也可以正常工作
        go.GetComponentInChildren<UISprite>().spriteName = "button_haoyoukuangzi2";
        go.GetComponentInChildren<UILabel>().color = new Color(0.93333334f, 0.7882353f, 0.4f);
        SeleteTab(int.Parse(go.name));
    }

    /// <param name="t">t:0,全部兑换，1，超值兑换</param>
    public void SeleteTab(int t)
    {
        c2gs_treasure_exchange_init pkg = new c2gs_treasure_exchange_init();
        pkg.type = t;
        MapServer.instance.Send(pkg, GameCode.cmd_c2gs_treasure_exchange_init);
    }

    private void InitTabList(List<ExchangeData> li)
    {
        // A null or empty list still calls SetList, with an empty list, so the node list is
        // rebuilt for zero entries.
        if (li == null || li.Count == 0)
        {
            m_redeems.SetList(new List<ExchangeData>());
        }
        else
        {
            // Reverse changes the event's list in place before it is reordered.
            li.Reverse();
            m_redeems.SetList(Compare(li));
        }
    }

    //排序，让不可兑换的道具依次排后面
    private List<ExchangeData> Compare(List<ExchangeData> li)
    {
        // Swapping inside a copied array leaves the caller's list in its reversed order, and a new
        // list is returned.
        ExchangeData[] temp = li.ToArray();
        for (int i = 0; i < temp.Length; i++)
        {
            for (int j = i; j < temp.Length; j++)
            {
                if (temp[i].payDef != null && Helpers.GetPileNumber(temp[i].payDef.m_id) < temp[i].payNum)
                {
                    ExchangeData big = temp[i];
                    temp[i] = temp[j];
                    temp[j] = big;
                }
            }
        }
        return new List<ExchangeData>(temp);
    }

    private void FullServerRecords()
    {
        // The labels are pooled. All of them are hidden, then the first ExchangeRecords.Count
        // labels are filled and shown. New labels are cloned from m_recrod only when the pool is
        // too short, and the pool never shrinks.
        foreach (GameObject go in m_recrodsList)
        {
            go.SetActive(false);
        }
        // Each record goes into the label with the same index as its place in the list.
        for (int i = 0; i < SingleInstance.SingleInstance<TreasureHuntManager>.instance.ExchangeRecords.Count; i++)
        {
            string str = SingleInstance.SingleInstance<TreasureHuntManager>.instance.ExchangeRecords[i];
            if (i < m_recrodsList.Count)
            {
                UILabel record = m_recrodsList[i].GetComponent<UILabel>();
                record.text = str;
                m_recrodsList[i].SetActive(true);
            }
            else
            {
                // Each clone is parented to the grid and reset to zero position and unit scale, so
                // the grid lays it out like the others.
                GameObject child = GameObject.Instantiate(m_recrod.gameObject) as GameObject;
                child.transform.parent = m_recordGrid.transform;
                child.transform.localPosition = Vector3.zero;
                child.transform.localScale = Vector3.one;

                UILabel record = child.GetComponent<UILabel>();
                record.text = str;
                child.SetActive(true);
                m_recrodsList.Add(child);
            }
        }
        m_recordGrid.repositionNow = true;
        //更新积分
        m_curIntegral.text = TreasureHuntManager.instance.Integral.ToString();
    }

    public void CloseRedeemToHunting()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<Treasure_UIType>(UIEventEnum.TreasueHunt_Show, Treasure_UIType.Treasure);
    }
}
