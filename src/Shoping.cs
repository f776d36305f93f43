/*
 * Drives the points-shop page: a countdown to the activity end, the rule text, and a grid of
 * ShopingItem entries built from IntegralDataMgr. The ShopingUpdate event calls UpdateShoping. It
 * either rebuilds the grid from all shop data, reusing and cloning item objects, or refreshes only
 * the entries already created. OnShow and OnHide toggle the page and reset its scroll panel.
 */
using System.Collections.Generic;
using System;
using System.Runtime;
using DBDataType;
using LitJson;
using P31RestKit;
using SimpleFramework;
using SimpleFramework.Http;
using SimpleFramework.Image;
using UILib;
using SimpleFramework.Controller;
using SimpleFramework.UI;
using Utility;
using UnityEngine;
using SingleInstance;
/// <summary>
/// 积分商城
/// </summary>
public class Shoping : MonoBehaviour
{
    [SerializeField]
    protected UILabel time_out;
    [SerializeField]
    protected UILabel score;
    [SerializeField]
    protected UIGrid grid;
    [SerializeField]
    protected UIPanel scrollview;
    [SerializeField]
    protected ShopingItem shopingItem;
    [SerializeField]
    protected UILabel Rule;
    /// <summary>
    /// The list is created in Start, so UpdateShoping depends on Start having run. Entries are
    /// reused by index and never destroyed here.
    /// </summary>
    private List<ShopingItem> lists;
    private Vector3 m_panelStart = new Vector3(61f, -157f, 0);
    private TimeEvent m_timeEvent;
    #region UnityMethod
    void Awake()
    {
        UIEventManager.instance.AddEvent<bool>(UIEventEnum.ShopingUpdate, UpdateShoping);
    }

    void Start()
    {
        lists = new List<ShopingItem>();

        // The 86400 added here makes this countdown run past activity.endTime, while Truntable
        // counts to endTime alone. At zero or below, the parent label shows the ended text and the
        // countdown label is hidden.
        if (IntegralDataMgr.instance.activity.endTime - Helpers.serverTime + 86400 <= 0)
        {//活动已结束
            time_out.transform.parent.GetComponent<UILabel>().text = Helpers.instance.GetLanguageString(904057);
            time_out.gameObject.SetActive(false);
        }
        else
        {
            time_out.transform.parent.GetComponent<UILabel>().text = Helpers.instance.GetLanguageString(730004);
            time_out.gameObject.SetActive(true);

            m_timeEvent = SmartTimer.instance.Subscribe(IntegralDataMgr.instance.activity.endTime - Helpers.serverTime + 86400, false).SetIntervalTime(1)
                .OnUpdate(
                (x) =>
                {
                    time_out.text = TimeUtility.TimeToChineseString(x.surplusTimeRound);
                }).Start();
        }

        // The language text holds the two characters "/n" where line breaks belong, and they are
        // turned into real newlines.
        string str = Helpers.instance.GetLanguageString(905115).Replace("/n", "\n");
        Rule.text = str;
    }

    void OnDestroy()
    {
        if (m_timeEvent != null)
        {
            m_timeEvent.Reset();
        }
        UIEventManager.instance.RemoveEvent<bool>(UIEventEnum.ShopingUpdate, UpdateShoping);
    }

#endregion

#region Method
    public void OnShow()
    {
        gameObject.SetActive(true);
        // The clip offset and position are reset so each showing starts from m_panelStart. The
        // SpringPanel target is reset as well, or a running spring would pull the panel toward its
        // old target.
        scrollview.clipOffset = new Vector2(0f, 5f);
        scrollview.transform.localPosition = m_panelStart;
        scrollview.GetComponent<UIScrollView>().enabled = true;
        if (scrollview.GetComponent<SpringPanel>() != null)
        {
            scrollview.GetComponent<SpringPanel>().target = m_panelStart;
        }
    }

    public void OnHide()
    {
        scrollview.GetComponent<UIScrollView>().enabled = false;
        if (scrollview.GetComponent<SpringPanel>() != null)
        {
            scrollview.GetComponent<SpringPanel>().target = m_panelStart;
        }
        gameObject.SetActive(false);
    }

    void UpdateShoping(bool b)
    {
        score.text = IntegralDataMgr.instance.shopingAllScore.ToString();
        // Every entry is hidden first, so entries beyond the current data count stay hidden after
        // either branch.
        lists.ForEach(x => { x.gameObject.SetActive(false); });
        List<ShopingData> keys = new List<ShopingData>(IntegralDataMgr.instance.AllShopingItem.Values);


        if (b)
        {

            // Rebuild example: 3 existing entries and 5 data items reuse the 3 entries and clone
            // shopingItem twice under the grid. With 2 data items, the third entry stays hidden.
            for (int i = 0; i < keys.Count; i++)
            {
                if (lists.Count > i)
                {
                    ShopingItem item = lists[i];
                    item.SetData(keys[i]);
                    item.gameObject.SetActive(true);
                    continue;
                }
                GameObject obj = Instantiate(shopingItem.gameObject) as GameObject;
                ShopingItem _item = obj.GetComponent<ShopingItem>();
                _item.transform.parent = grid.transform;
                _item.transform.localPosition = Vector3.zero;
                _item.transform.localScale = Vector3.one;

                _item.SetData(keys[i]);
                obj.SetActive(true);
                lists.Add(_item);
            }

            // The grid lays out its children again, because clones were placed at the origin.
            grid.repositionNow = true;
        }
        else
        {//刷新状态
            // Refresh updates only existing entries, so data beyond lists.Count is not shown until
            // a rebuild.
            for (int i = 0; i < lists.Count; i++)
            {
                if (keys.Count > i)
                {
                    lists[i].SetData(keys[i]);
                    lists[i].gameObject.SetActive(true);
                }
            }
        }
    }

#endregion
}
