/*
 * Drives the treasure-hunt draw view using state held by `TreasureHuntManager`. A draw button
 * checks the `m_isHunting` flag and the player's currency, disables itself and sends `hunt_start`.
 * The server's result reaches `Hunting` through `TreasueHunt_HuntRef`. On success, `Hunting` marks
 * the view as hunting and immediately sends `hunt_end`. Won items arrive through
 * `TreasueHunt_ShowPrizeRef` and are popped from `ShowPrizes` in pages by `PopProp` and
 * `SettlementRecover`. `PrizePool` returns the view to idle and refreshes both record lists.
 * Actions that leave the view send `hunt_end` first whenever `m_isHunting` is set.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SingleInstance;

public class UITreasure : MonoBehaviour
{
    [SerializeField]
    private GameObject m_select;
    [SerializeField]
    private List<Prop> m_prop;
    [SerializeField]
    private UIGrid m_prizeGrid;
    [SerializeField]
    private List<Prop> m_prize;
    [SerializeField]
    private UIGrid[] m_grids;
    [SerializeField]
    private UIButton m_onceBtn;
    [SerializeField]
    private UILabel m_onceLab;
    [SerializeField]
    private UILabel m_onceCostLab;
    [SerializeField]
    private UIButton m_tenTimesBtn;
    [SerializeField]
    private UILabel m_tenTimesLab;
    [SerializeField]
    private UILabel m_temTimesCostLab;
    [SerializeField]
    private UIButton m_fiftyTimesBtn;
    [SerializeField]
    private UILabel m_fiftyTimesLab;
    [SerializeField]
    private UILabel m_fiftyTimesCostLab;
    [SerializeField]
    private UILabel m_curGold;
    [SerializeField]
    private UILabel m_curIntegrl;
    [SerializeField]
    private GameObject m_rewardSettlement;
    [SerializeField]
    private UILabel m_huntRecord;
    [SerializeField]
    private UIGrid m_perGrid;
    [SerializeField]
    private UIGrid m_allGrid;
    
    private TreasureHuntActivityData m_data;

    private bool m_isNeedReceivePrize;

    /// <summary>
    /// Set true by a successful `Hunting` result. Cleared by a failed result and by `PrizePool`.
    /// While true, the three draw buttons only show a message, and leaving actions send `hunt_end`.
    /// </summary>
    private bool m_isHunting;

    /// <summary>
    /// Label pools that are reused across refreshes. They grow to the largest record count seen and
    /// never shrink. Surplus entries stay hidden.
    /// </summary>
    private List<GameObject> m_perRecordList = new List<GameObject>();
    private List<GameObject> m_allREcordList = new List<GameObject>();

    #region 系统函数
    private void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<List<PropData>>(UIEventEnum.TreasueHunt_PrizePoolRef, PrizePool);
        SingleInstance<UIEventManager>.instance.AddEvent<int, int, bool>(UIEventEnum.TreasueHunt_HuntRef, Hunting);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.TreasueHunt_RecordPersonel, PersonalRecordRef);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.TresueHunt_RecordFullServer, FullServerRecordRef);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.TreasueHunt_ShowPrizeRef, PopProp);
    }
    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<List<PropData>>(UIEventEnum.TreasueHunt_PrizePoolRef, PrizePool);
        SingleInstance<UIEventManager>.instance.RemoveEvent<int, int, bool>(UIEventEnum.TreasueHunt_HuntRef, Hunting);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.TreasueHunt_RecordPersonel, PersonalRecordRef);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.TresueHunt_RecordFullServer, FullServerRecordRef);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.TreasueHunt_ShowPrizeRef, PopProp);
    }
    /// <summary>
    /// `Init(true)` also calls `PrizePool`, so the pool is filled again whenever the view is
    /// initialised.
    /// </summary>
    private void Start()
    {
        PrizePool(SingleInstance<TreasureHuntManager>.instance.ShowItems);
    }
    #endregion

    #region 业务逻辑
    /// <summary>
    /// Activates or hides this view. When shown, it re-enables all three buttons, which a click
    /// disables. It fills their labels from `BtnType` and `BtnCostGold` at indices 0, 1 and 2, so
    /// both arrays need at least three entries. Only the single-draw cost label adds the cost
    /// item's name and amount.
    /// </summary>
    public void Init(bool b)
    {
        gameObject.SetActive(b);

        if (b)
        {
            m_onceBtn.isEnabled = true;
            m_onceLab.text = string.Format(Helpers.Language(901552), SingleInstance<TreasureHuntManager>.instance.BtnType[0]);
            m_onceCostLab.text = string.Format(Helpers.Language(901570), SingleInstance<TreasureHuntManager>.instance.BtnCostGold[0]) + "(" + new Item(SingleInstance<TreasureHuntManager>.instance.CostItemID).Name + '*' + SingleInstance<TreasureHuntManager>.instance.CostItemNum + ")";
            m_tenTimesBtn.isEnabled = true;
            m_tenTimesLab.text = string.Format(Helpers.Language(901552), SingleInstance<TreasureHuntManager>.instance.BtnType[1]);
            m_temTimesCostLab.text = string.Format(Helpers.Language(901570), SingleInstance<TreasureHuntManager>.instance.BtnCostGold[1]);
            m_fiftyTimesBtn.isEnabled = true;
            m_fiftyTimesLab.text = string.Format(Helpers.Language(901552), SingleInstance<TreasureHuntManager>.instance.BtnType[2]);
            m_fiftyTimesCostLab.text = string.Format(Helpers.Language(901570), SingleInstance<TreasureHuntManager>.instance.BtnCostGold[2]);
            m_curGold.text = UIHelper.GetGold(true);
            PrizePool(SingleInstance<TreasureHuntManager>.instance.ShowItems);
        }
    }

    /// <summary>
    /// Fills the pool slots from `li` and resets any slots beyond its length; with 8 items and 12
    /// slots, slots 8–11 are reset. This also clears `m_isHunting`, hides the settlement and
    /// refreshes both record lists, so a pool-refresh event puts the view back into its idle state.
    /// </summary>
    private void PrizePool(List<PropData> li)
    {
        for (int i = 0; i < m_prop.Count; i++)
        {
            if (i < li.Count)
            {
                m_prop[i].Set(li[i]);
            }
            else
            {
                m_prop[i].Reset();
            }
        }

        m_select.SetActive(false);
        m_curIntegrl.text = SingleInstance<TreasureHuntManager>.instance.Integral.ToString();

        // `repositionNow` on an NGUI `UIGrid` defers the layout to the grid's next update.
        foreach (var item in m_grids)
        {
            item.repositionNow = true;
        }
        m_isHunting = false;
        m_rewardSettlement.SetActive(false);
        PersonalRecordRef();
        FullServerRecordRef();
    }

    /// <summary>
    /// 密宝探寻(Type  探寻次数)
    /// </summary>
    /// <param name="num"></param>
    private void TreasureHuntStart(int num)
    {
        // The draw is refused when 240 minus the `TreasureBag` count is below `num`. With 235
        // items and `num` = 10, 5 < 10, so a message is shown and nothing is sent. With 230 items,
        // 10 is not below 10, so the request goes out.
        if (240 - SingleInstance<TreasureHuntManager>.instance.TreasureBag.Count < num)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(901559),num));
            return;
        }
        ProtoNetWorkMessage.c2gs_treasure_hunt_start send = new ProtoNetWorkMessage.c2gs_treasure_hunt_start();
        // The request's `type` field carries the draw count taken from `BtnType`.
        send.type = num;
        SingleInstance<MapServer>.instance.Send(send, ProtoNetWorkMessage.GameCode.cmd_c2gs_treasure_hunt_start);
    }

    /// <summary>
    /// 密宝探寻结果
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="itemNum"></param>
    /// <param name="isSuccess"></param>
    private void Hunting(int itemId, int itemNum, bool isSuccess)
    {
        // A failure only clears the flag. The button disabled at click time stays disabled until
        // `Init` runs again.
        if (!isSuccess)
        {
            m_isHunting = false;
            return;
        }
        m_isHunting = true;
        HuntEnd();
    }

    /// <summary>
    /// Coroutine that waits one second of scaled time and then calls `HuntEnd`.
    /// </summary>
    IEnumerator TurntableStart()
    {
        yield return new WaitForSeconds(1f);

        HuntEnd();
    }

    /// <summary>
    /// 密宝探寻结果
    /// </summary>
    private void HuntEnd()
    {
        AudioPlayHelper.PlaySFX(4017);
        ProtoNetWorkMessage.c2gs_treasure_hunt_end send = new ProtoNetWorkMessage.c2gs_treasure_hunt_end();
        SingleInstance<MapServer>.instance.Send(send, ProtoNetWorkMessage.GameCode.cmd_c2gs_treasure_hunt_end);
    }

    /// <summary>
    /// Consumes pending prizes from the front of `ShowPrizes`, at most one per slot. `showPrize` is
    /// read before the loop, so removals do not shrink the bound. Suppose there are 10 slots and 23
    /// prizes: calls show 10, 10, then 3 with 7 reset, leaving 0 for `SettlementRecover`.
    /// </summary>
    private void PopProp()
    {
        Helpers.Constitute<Prop>(ref m_prize, 10, false);
        int showPrize = SingleInstance<TreasureHuntManager>.instance.ShowPrizes.Count;

        for (int i = 0; i < m_prize.Count; i++)
        {
            if (i < showPrize)
            {
                // The index is always 0 because `RemoveAt(0)` shifts the next prize to the front.
                m_prize[i].Set(SingleInstance<TreasureHuntManager>.instance.ShowPrizes[0]);
                SingleInstance<TreasureHuntManager>.instance.ShowPrizes.RemoveAt(0);
            }
            else
            {
                m_prize[i].Reset();
            }
        }
        m_prizeGrid.repositionNow = true;

        m_rewardSettlement.SetActive(true);
    }

    /// <summary>
    /// Hides every pooled label, then writes each personal record into an existing label or a new
    /// clone of `m_huntRecord`. The template needs both a `UILabel` and a `UIDragScrollView`,
    /// because `GetComponent` is dereferenced directly.
    /// </summary>
    private void PersonalRecordRef()
    {
        foreach (GameObject item in m_perRecordList)
        {
            item.SetActive(false);
        }

        for (int i = 0; i < SingleInstance<TreasureHuntManager>.instance.PersonalRecords.Count; i++)
        {
            string li = SingleInstance<TreasureHuntManager>.instance.PersonalRecords[i];

            if (i < m_perRecordList.Count)
            {
                m_perRecordList[i].GetComponent<UILabel>().text = li;
                m_perRecordList[i].SetActive(true);
            }
            else
            {
                GameObject obj = Instantiate(m_huntRecord.gameObject) as GameObject;
                // Setting `transform.parent` keeps the world transform, so the local position and
                // scale are reset to match the grid. The drag view is tied to the `UIScrollView`
                // on the grid's parent so that dragging a record scrolls the list.
                obj.transform.parent = m_perGrid.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                obj.GetComponent<UILabel>().text = li;
                obj.SetActive(true);
                obj.GetComponent<UIDragScrollView>().scrollView = m_perGrid.transform.parent.GetComponent<UIScrollView>();
                m_perRecordList.Add(obj);
            }
        }
        m_perGrid.repositionNow = true;
    }

    /// <summary>
    /// Same pooling scheme as `PersonalRecordRef`, fed from `FullServerRecords` and parented under
    /// `m_allGrid`.
    /// </summary>
    private void FullServerRecordRef()
    {
        foreach (GameObject item in m_allREcordList)
        {
            item.SetActive(false);
        }

        for (int i = 0; i < SingleInstance<TreasureHuntManager>.instance.FullServerRecords.Count; i++)
        {
            string s = SingleInstance<TreasureHuntManager>.instance.FullServerRecords[i];

            if (i < m_allREcordList.Count)
            {
                m_allREcordList[i].GetComponent<UILabel>().text = s;
                m_allREcordList[i].SetActive(true);
            }
            else
            {
                GameObject obj = Instantiate(m_huntRecord.gameObject) as GameObject;
                obj.transform.parent = m_allGrid.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                obj.GetComponent<UILabel>().text = s;
                obj.SetActive(true);
                m_allREcordList.Add(obj);
                obj.GetComponent<UIDragScrollView>().scrollView = m_allGrid.transform.parent.GetComponent<UIScrollView>();
            }
        }

        m_allGrid.repositionNow = true;
    }
    #endregion

    #region 按钮事件
    public void OnceBtnCallBack()
    {
        if (m_isHunting)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904056));
            return;
        }

        // The single draw is allowed when either enough cost items or enough gold is held. With 0
        // items and gold equal to `BtnCostGold[0]`, it proceeds. The ten and fifty draws check
        // gold only.
        if (UIHelper.GetItemNumber(SingleInstance<TreasureHuntManager>.instance.CostItemID) >= SingleInstance<TreasureHuntManager>.instance.CostItemNum || Helpers.playerData.m_gold >= SingleInstance<TreasureHuntManager>.instance.BtnCostGold[0])
        {
            TreasureHuntStart(SingleInstance<TreasureHuntManager>.instance.BtnType[0]);
            // The button stays disabled after sending. Only `Init(true)` re-enables it.
            m_onceBtn.isEnabled = false;
        }
        else
        {
            UIHelper.ShowNoGold();
        }
    }

    public void TenTimesBtnCallBack()
    {
        if (m_isHunting)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904056));
            return;
        }

        if (Helpers.playerData.m_gold >= SingleInstance<TreasureHuntManager>.instance.BtnCostGold[1])
        {
            TreasureHuntStart(SingleInstance<TreasureHuntManager>.instance.BtnType[1]);
            m_tenTimesBtn.isEnabled = false;
        }
        else
        {
            UIHelper.ShowNoGold();
        }

    }

    public void FiftyTimesBtnCallBack()
    {
        if (m_isHunting)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(904056));
            return;
        }

        if (Helpers.playerData.m_gold >= SingleInstance<TreasureHuntManager>.instance.BtnCostGold[2])
        {
            TreasureHuntStart(SingleInstance<TreasureHuntManager>.instance.BtnType[2]);
            m_fiftyTimesBtn.isEnabled = false;
        }
        else
        {
            UIHelper.ShowNoGold();
        }
    }

    /// <summary>
    /// 回复奖励砸蛋界面
    /// </summary>
    public void SettlementRecover()
    {
        if (SingleInstance<TreasureHuntManager>.instance.ShowPrizes.Count > 0)
        {
            PopProp();
        }
        else
        {
            Init(true);
        }
    }
    /// <summary>
    /// 跳转充值界面
    /// </summary>
    public void QuickRecharge()
    {
        // When a hunt is marked active, it sends the same `hunt_end` request as `HuntEnd`, without
        // the sound, before the panel closes.
        if (m_isHunting)
        {
            ProtoNetWorkMessage.c2gs_treasure_hunt_end send = new ProtoNetWorkMessage.c2gs_treasure_hunt_end();
            SingleInstance<MapServer>.instance.Send(send, ProtoNetWorkMessage.GameCode.cmd_c2gs_treasure_hunt_end);
        }

        SingleInstance<UIManager>.instance.CloseUI<UITreasureHunt>(PanelShowStyle.Nomal);
        SingleInstance<Helpers>.instance.OpenRecharge(string.Empty);
    }

    public void OpenBag()
    {
        if (m_isHunting)
        {
            ProtoNetWorkMessage.c2gs_treasure_hunt_end send = new ProtoNetWorkMessage.c2gs_treasure_hunt_end();
            SingleInstance<MapServer>.instance.Send(send, ProtoNetWorkMessage.GameCode.cmd_c2gs_treasure_hunt_end);
        }

        // Switches to the bag view by raising `TreasueHunt_Show` with `Bag`. It sends `hunt_end`
        // first when hunting.
        SingleInstance<UIEventManager>.instance.OnEvent<Treasure_UIType>(UIEventEnum.TreasueHunt_Show, Treasure_UIType.Bag);
    }

    public void OpenRedeem()
    {
        if (m_isHunting)
        {
            ProtoNetWorkMessage.c2gs_treasure_hunt_end send = new ProtoNetWorkMessage.c2gs_treasure_hunt_end();
            SingleInstance<MapServer>.instance.Send(send, ProtoNetWorkMessage.GameCode.cmd_c2gs_treasure_hunt_end);
        }

        // Same as `OpenBag`, but selects the `Redeem` view.
        SingleInstance<UIEventManager>.instance.OnEvent<Treasure_UIType>(UIEventEnum.TreasueHunt_Show, Treasure_UIType.Redeem);
    }


    public void CloseBtnCallBack()
    {
        if (m_isHunting)
        {
            ProtoNetWorkMessage.c2gs_treasure_hunt_end send = new ProtoNetWorkMessage.c2gs_treasure_hunt_end();
            SingleInstance<MapServer>.instance.Send(send, ProtoNetWorkMessage.GameCode.cmd_c2gs_treasure_hunt_end);
        }

        // Closes the whole `UITreasureHunt` panel after the optional `hunt_end` request.
        SingleInstance<UIManager>.instance.CloseUI<UITreasureHunt>(PanelShowStyle.Nomal);
    }
    #endregion


}
