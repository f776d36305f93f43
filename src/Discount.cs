/*
 * Discount shop panel with two countdowns: the activity's remaining time, run by a SmartTimer, and
 * the shop refresh time, checked each frame in Update. Open fills the item nodes from
 * DiscountManager and arms the refresh check. When that time runs out while the panel is open, a
 * refresh request is sent once. The refresh button spends a token item if one is held; otherwise
 * it asks for confirmation before spending gold.
 */
using System;
using UnityEngine;

public class Discount : MonoBehaviour
{
    [SerializeField]UIDiscountNode[] m_nodes;
    [SerializeField]UILabel m_timeLab;
    [SerializeField]UILabel m_titackLab;
    [SerializeField]UILabel m_des;
    [SerializeField]UILabel m_goldNum;
    [SerializeField]GameObject m_buypanel;
    [SerializeField]UILabel m_timeOut;
    DateTime m_dt;

    /// <summary>
    /// True from Open until the refresh request is sent or the panel is disabled; it makes Update
    /// send at most one request per Open.
    /// </summary>
    bool isOpen=false;
    static Action amg;
    void Awake()
    {
        UIEventManager.instance.AddEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, InitData);
        UIEventManager.instance.AddEvent(UIEventEnum.DiscountOpen, Open);
        InitData(GameGlobalData.instance.playerData);
        // The activity has ended when its end time is at or before the server time, and then the
        // countdown is hidden.
        if (DiscountManager.instance.active.endTime - Helpers.serverTime <= 0)
        {
            // The text goes on the label of m_timeOut's parent, which acts as the caption in front
            // of the countdown.
            m_timeOut.transform.parent.GetComponent<UILabel>().text = Helpers.instance.GetLanguageString(904057);
            m_timeOut.gameObject.SetActive(false);
        }
        else
        {
            m_timeOut.transform.parent.GetComponent<UILabel>().text = Helpers.instance.GetLanguageString(730004);
            m_timeOut.gameObject.SetActive(true);
            // Ticks every second for the seconds left in the activity and writes the rounded
            // remainder into m_timeOut.
            SingleInstance.MonoSingleInstanceDontDestroy<SmartTimer>.instance.Subscribe(DiscountManager.instance.active.endTime - Helpers.serverTime, false, TimeEventType.IngoreTimeScale).SetIntervalTime(1f).OnUpdate(x =>
            {
                m_timeOut.text = TimeUtility.TimeToChineseString(x.surplusTimeRound);
            }).Start();
        }
    }

    /// <summary>
    /// Disabling the panel stops Update from sending a refresh request when the deadline passes.
    /// </summary>
    void OnDisable()
    {
        isOpen = false;
    }

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.DiscountOpen, Open);
        UIEventManager.instance.RemoveEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, InitData);
    }


    /// <summary>
    /// Current time is Helpers.GMT plus Helpers.serverTime seconds, and m_dt is the refresh
    /// deadline set in Open.
    /// </summary>
    void Update()
    {
        DateTime curTime = Helpers.GMT;
        curTime = curTime.AddSeconds(Helpers.serverTime);
        var dtLocal = m_dt.ToUniversalTime();
        var ts = dtLocal.Ticks - curTime.ToUniversalTime().Ticks;

        if (ts > 0)
        {
            TimeSpan span = new TimeSpan(ts);
            string format = LanguageManager.instance.GetValueById(905003);
            // Only the minute and second parts of the span are formatted.
            m_timeLab.text = string.Format(format, span.Minutes, span.Seconds);
        }
        else if (isOpen)
        {
            ProtoNetWorkMessage.c2gs_discount_shop_op changeTable = new ProtoNetWorkMessage.c2gs_discount_shop_op();
            changeTable.type = 1;
            SingleInstance.SingleInstance<MapServer>.instance.Send(changeTable, ProtoNetWorkMessage.GameCode.cmd_c2gs_discount_shop_op);
            isOpen = false;
        }
    }

    private void Open()
    {
        // Refresh deadline is Helpers.GMT plus DiscountManager.time seconds.
        m_dt = Helpers.GMT;
        m_dt = m_dt.AddSeconds(DiscountManager.instance.time);
        DiscountDatas[] mallDatas = DiscountManager.instance.discountList.ToArray();
        SetItemData(mallDatas);
        isOpen = true;
    }

    void InitData(PlayerData data)
    {
        m_goldNum.text = UIHelper.GetGold(false);
        // The text stores line breaks as the two characters "/n", so they are turned into real
        // newlines here.
        m_des.text = LanguageManager.instance.GetValueById(905002).Replace("/n", "\n");
    }

    public void SetItemData(DiscountDatas[] datas)
    {
        int length = m_nodes.Length;
        for (int i = 0; i < length; i++)
        {
            if (i < datas.Length)
            {
                m_nodes[i].SetData(datas[i]);
                m_nodes[i].gameObject.SetActive(true);
            }
            else
            {
                m_nodes[i].gameObject.SetActive(false);
            }
        }
        string content = LanguageManager.instance.GetValueById(905004);
        
        // Shows how many of item 40000201, the refresh token, the player holds.
        m_titackLab.text = string.Format(content, UIHelper.GetItemNumber(40000201));
        m_buypanel.SetActive(false);
    }

    public void UpdateBtnCallBack()
    {
        // A held token takes priority over gold, and the request is sent without a confirmation
        // dialog.
        if (UIHelper.GetItemNumber(40000201) > 0)//用代币
        {
            ProtoNetWorkMessage.c2gs_discount_shop_op changeTable = new ProtoNetWorkMessage.c2gs_discount_shop_op();
            changeTable.type = 2;
            SingleInstance.SingleInstance<MapServer>.instance.Send(changeTable, ProtoNetWorkMessage.GameCode.cmd_c2gs_discount_shop_op);
            string consumeToken = LanguageManager.Instance.GetValueById(1023);
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage,string.Format(consumeToken, Helpers.instance.GetLanguageString(950185)));

        }
        else if (GameGlobalData.instance.playerData.m_gold < DiscountManager.instance.money)
        {
            UIHelper.ShowNoGold();
        }
        else
        {
            // Confirmation dialog showing the gold price; its confirm button runs BtnClick, and
            // its cancel button just closes the dialog.
            UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.Discount, String.Format(LanguageManager.instance.GetValueById(905006),DiscountManager.instance.money), LanguageManager.instance.GetValueById(70002), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                }, LanguageManager.instance.GetValueById(70001), BtnClick);
        }
    }

    private void BtnClick()
    {
        ProtoNetWorkMessage.c2gs_discount_shop_op changeTable = new ProtoNetWorkMessage.c2gs_discount_shop_op();
        changeTable.type = 2;
        SingleInstance.SingleInstance<MapServer>.instance.Send(changeTable, ProtoNetWorkMessage.GameCode.cmd_c2gs_discount_shop_op);
        UIManager.instance.CloseUI<UICommonHint>();
    }

    public void CloseBtnCallBack()
    {
        UIManager.instance.CloseUI<UIDicsount>();
    }
}
