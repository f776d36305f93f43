/*
 * Main view of the points turntable: a countdown to activity.endTime, a score summary and four
 * TruntableItem wheels, one per IntegralType. The UpdateTruntable event, which a wheel also raises
 * when its spin ends, makes UpdateData refill the summary and every wheel and then call Refresh
 * for the rule text. The IntegralRotate event passes a target angle to the wheel of the given
 * type.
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
/// 财富转盘主界面
/// </summary>
public class Truntable : MonoBehaviour
{
    [SerializeField]
    protected UILabel Time_Out;
    /// <summary>
    /// 总积分
    /// </summary>
    [SerializeField]
    protected UILabel All_Score;

    /// <summary>
    /// 内嵌turntable
    /// </summary>
    [SerializeField]
    protected TruntableItem Vip;
    [SerializeField]
    protected TruntableItem Level;
    [SerializeField]
    protected TruntableItem Pay;
    [SerializeField]
    protected TruntableItem Cost;

    /// <summary>
    /// These objects are shown and hidden together with this view by OnShow and OnHide.
    /// </summary>
    [SerializeField]
    protected List<GameObject> Effect;
    [SerializeField]
    protected UILabel Rule;
    private TimeEvent m_timeEvent;

    #region UnityMethod
    void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.UpdateTruntable, UpdateData);

        UIEventManager.instance.AddEvent<float, IntegralType>(UIEventEnum.IntegralRotate, BeginRotate);
    }

    void Start()
    {
        if (IntegralDataMgr.instance.activity.endTime - Helpers.serverTime <= 0)
        {//活动已结束
            Time_Out.transform.parent.GetComponent<UILabel>().text = Helpers.instance.GetLanguageString(904057);
            Time_Out.gameObject.SetActive(false);
        }
        else
        {
            Time_Out.transform.parent.GetComponent<UILabel>().text = Helpers.instance.GetLanguageString(730004);
            Time_Out.gameObject.SetActive(true);
            m_timeEvent = SmartTimer.instance.Subscribe(IntegralDataMgr.instance.activity.endTime - Helpers.serverTime, false).SetIntervalTime(1)
                .OnUpdate(
                (x) =>
                {
                    Time_Out.text = TimeUtility.TimeToChineseString(x.surplusTimeRound);
                }).Start();
        }
    }

    void OnDestroy()
    {
        if (m_timeEvent != null)
        {
            m_timeEvent.Reset();
        }
        UIEventManager.instance.RemoveEvent(UIEventEnum.UpdateTruntable, UpdateData);
        UIEventManager.instance.RemoveEvent<float, IntegralType>(UIEventEnum.IntegralRotate, BeginRotate);
    }

    void Update()
    {
    }
#endregion

    #region Method
    public void OnShow()
    {
        Effect.ForEach(x => { x.SetActive(true); });
        this.gameObject.SetActive(true);
    }

    public void OnHide()
    {
        Effect.ForEach(x => { x.SetActive(false); });
        this.gameObject.SetActive(false);
    }

    void UpdateData()
    {
        long t;
        // t is the product of the non-zero values, or 0 when all four are zero. For example, vip
        // 2, level 0, pay 3 and cost 5 give 2 * 3 * 5 = 30, with the zero skipped.
        if (IntegralDataMgr.instance.vip_Integral == 0
            && IntegralDataMgr.instance.level_Integral == 0
            && IntegralDataMgr.instance.pay_Integral == 0
            && IntegralDataMgr.instance.cost_Integral == 0)
        {
            t = 0;
        }
        else
        {
            t = 1;
            List<int> datas = new List<int>();
            datas.Add(IntegralDataMgr.instance.vip_Integral);
            datas.Add(IntegralDataMgr.instance.level_Integral);
            datas.Add(IntegralDataMgr.instance.pay_Integral);
            datas.Add(IntegralDataMgr.instance.cost_Integral);

            datas.ForEach(x => { if (x != 0)t *= x; });
            datas.Clear();
            datas = null;
        }


        All_Score.text = string.Format(Helpers.instance.GetLanguageString(905118), IntegralDataMgr.instance.vip_Integral, IntegralDataMgr.instance.level_Integral, IntegralDataMgr.instance.pay_Integral, IntegralDataMgr.instance.cost_Integral, t);

        //vip
        Vip.UpdateData(IntegralDataMgr.instance.GetData(IntegralType.vip));

        //lv
        Level.UpdateData(IntegralDataMgr.instance.GetData(IntegralType.level));

        //pay
        Pay.UpdateData(IntegralDataMgr.instance.GetData(IntegralType.pay));

        //use
        Cost.UpdateData(IntegralDataMgr.instance.GetData(IntegralType.use));

        Refresh();
    }

    /// <summary>
    /// 刷新说明
    /// </summary>
    void Refresh()
    {
        // Skipped while this view is inactive in the hierarchy; the rule text then keeps its older
        // values until the next UpdateData.
        if (this.gameObject.activeInHierarchy)
        {
            long yesterday = IntegralDataMgr.instance.m_yesterdayScore;

            int yesteRate = 0;
            IntegralData data = IntegralDataMgr.instance.GetData(IntegralType.pay);
            if (data != null)
            {
                // m_score_rotate is read as ';'-separated "threshold,rate" pairs, scanned from the
                // last. The first pair whose threshold is at most the pay data wins, and empty
                // entries are skipped. With "100,5;500,10;1000,20" and data 600, 1000 fails and
                // 500 gives a rate of 10. Below every threshold the rate stays 0.
                string[] strArr = Helpers.globalVariable.m_score_rotate.Split(';');
                for (int i = strArr.Length - 1; i >= 0; i--)
                {
                    if (string.IsNullOrEmpty(strArr[i]))
                        continue;

                    string[] str = strArr[i].Split(',');
                    if (data.Data >= int.Parse(str[0]))
                    {
                        yesteRate = int.Parse(str[1]);
                        break;
                    }
                }
            }
            // Unlike t in UpdateData, this product includes zero values, so any zero makes it 0.
            // The cast to long makes the multiplication 64-bit.
            long yestetoday = (long)IntegralDataMgr.instance.vip_Integral * IntegralDataMgr.instance.level_Integral * IntegralDataMgr.instance.pay_Integral * IntegralDataMgr.instance.cost_Integral;

            // The last value is yesterday's score scaled by the rate as a percent, plus today's
            // product. For example, 1000 * 10 * 0.01 + 30 = 130, truncated to int.
            Rule.text = string.Format(Helpers.Language(905113), yesterday, yesteRate, yestetoday, (int)(yesterday * yesteRate * 0.01f + yestetoday));
        }
    }

    void BeginRotate(float arg, IntegralType type)
    {
        // Types other than these four are ignored.
        switch (type)
        {
            case IntegralType.vip:
                Vip.BeginRotate(arg);
                break;
            case IntegralType.level:
                Level.BeginRotate(arg);
                break;
            case IntegralType.pay:
                Pay.BeginRotate(arg);
                break;
            case IntegralType.use:
                Cost.BeginRotate(arg);
                break;
        }
    }
    #endregion
}
