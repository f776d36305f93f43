/*
 * Lists every copy definition whose map type is the VIP copy type and lets the player pick one,
 * inspect it and ask the server to enter it. UIPrerogativeCopy raises InitPrerogativeCopy and then
 * ShowPrerogativeCopy once its resource loads, and raises ShowPrerogativeCopy again on every later
 * Show. PrerogativeClo handles these events: Init fills defList, and Show builds or reuses one
 * PrerogativeItem per definition and clicks the first one. A click raises RefRightPanle and
 * CopyClearSelete, which fill the detail side (boss, level, remaining count, drops for the
 * player's career) and set m_curItem. Entering first checks the month card, the level and the
 * remaining count, and it may offer a purchase that is followed 0.2 seconds later by an enter
 * request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
/// <summary>
/// 特权副本界面CLO
/// </summary>
public class PrerogativeClo : MonoBehaviour {

    // 实例化的Item父对象
    [SerializeField]private UIGrid m_listGrid;
    //通关奖励父对象
    [SerializeField]private UIGrid itemGrid;
    //道具预设
    [SerializeField]private GameObject itemPre;
    //副本说明
    [SerializeField]private UILabel info;
    //boss名
    [SerializeField]private UILabel boss_name;
    //进入等级
    [SerializeField]private UILabel copy_level;
    //可挑战次数
    [SerializeField]private UILabel copy_count;
    //boss头像
    [SerializeField]private UISprite boss_icon;
    //道具
    [SerializeField]private UICopyItem[] iconAry;
    //进入按钮
    [SerializeField]private GameObject enterBtn;
    //购买按钮
    [SerializeField]private GameObject buyBtn;

    /// <summary>
    /// 特权副本表
    /// </summary>
    private List<Copy_infoDef> defList = new List<Copy_infoDef>();
    /// <summary>
    /// Items are reused by index, so m_list[i] shows defList[i]. Items beyond defList.Count stay
    /// hidden.
    /// </summary>
    private List<PrerogativeItem> m_list = new List<PrerogativeItem>();
    /// <summary>
    /// 特权副本数据
    /// </summary>
    private PointCardActivityDataBase data;
    /// <summary>
    /// 当前选中副
    /// </summary>
    private PrerogativeItem m_curItem = null;
    //等级数据出盈
    private int[] m_vipData;

    /// <summary>
    /// Stays true until the first CreateList finishes, so counts are seeded from the table and from
    /// the server infos only once.
    /// </summary>
    private bool isInit = true;
    /// <summary>
    /// Every handler is added here and removed in OnDestroy with the same method, so this component
    /// must be awake before UIPrerogativeCopy raises its events.
    /// </summary>
    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.InitPrerogativeCopy, Init);
        SingleInstance<UIEventManager>.instance.AddEvent<player_copy_cd_info>(UIEventEnum.UpdatePrerogativeCopy, UpdateDate);
        SingleInstance<UIEventManager>.instance.AddEvent<PrerogativeItem>(UIEventEnum.RefRightPanle, RefRightPanle);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.ShowPrerogativeCopy, this.Show);
        SingleInstance<UIEventManager>.instance.AddEvent<PrerogativeItem>(UIEventEnum.CopyClearSelete, OnSelete);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.InitPrerogativeCopy, Init);
        SingleInstance<UIEventManager>.instance.RemoveEvent<player_copy_cd_info>(UIEventEnum.UpdatePrerogativeCopy, UpdateDate);
        SingleInstance<UIEventManager>.instance.RemoveEvent<PrerogativeItem>(UIEventEnum.RefRightPanle, RefRightPanle);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.ShowPrerogativeCopy, this.Show);
        SingleInstance<UIEventManager>.instance.RemoveEvent<PrerogativeItem>(UIEventEnum.CopyClearSelete, OnSelete);
    }

    /// <summary>
    /// Appends only the VIP-copy definitions, in the order the manager's dictionary enumerates
    /// them. The Contains check stops a repeated Init event from adding the same definition twice.
    /// </summary>
    private void Init()
    {
        foreach (var item in SingleInstance<Copy_infoDefManager>.instance.data)
        {
            if (item.Value.m_mapType == (int)CopyType_Type.CopyType_VipCopy && !defList.Contains(item.Value))
            {
                //Add
                defList.Add( item.Value);
            }
        }
    }
    /// <summary>
    /// 更新信息
    /// </summary>
    /// <param name="info"></param>
    private void UpdateDate(player_copy_cd_info info)
    {
        //判断如果特权副本信息没有
        if (!SingleInstance<Copy_infoDefManager>.instance.data.ContainsKey(info.copy_id) || SingleInstance<Copy_infoDefManager>.instance.data[info.copy_id].m_mapType != (int)CopyType_Type.CopyType_VipCopy)
            return;
        // Matches the item by copy id. An update that arrives before CreateList has built m_list
        // finds nothing and is dropped, which is why CreateList replays CopyMapManager's infos on
        // its first run.
        for (int i = 0; i < m_list.Count; i++)
        {
            if (m_list[i].m_def.m_id == info.copy_id)
            {
                //更新信息
                m_list[i].copyCount = info.remain_cnt;
                //可进入次数
                m_list[i].m_enterCount = info.enter_cnt;
                //购买次数
                m_list[i].m_buyCount = info.bought_cd_cnt;
            }
        }
    }
    /// <summary>
    ///显示
    /// </summary>
    private void Show()
    {
        // Does nothing while defList is empty, so Init must have run before the first Show.
        if (defList.Count > 0)
        {
            CreateList();
            if (m_list.Count > 0)
            {
                // The click goes through RefRightPanle and CopyClearSelete, which fill the right
                // panel and set m_curItem, so EnterCopyCall has a selection.
                m_list[0].OnClick();
            }
            //更新买购
            data = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard) as PointCardActivityDataBase;
            // The activity is kept in data because IsEnter later reads data.isBuy. A Show must
            // therefore come before any enter attempt.
            buyBtn.SetActive(!data.isBuy);
        }
    }
    /// <summary>
    /// 更新选中框
    /// </summary>
    /// <param name="item"></param>
    private void RefRightPanle(PrerogativeItem item)
    {
        boss_name.text = Helpers.Language(item.m_def.m_bossName);
        copy_level.text = item.m_def.m_enterLevel.ToString();
        info.text = Helpers.Language(item.m_def.m_info);
        // Shows the remaining count: first m_free_cd from the table, then remain_cnt from the
        // server for any copy it reported.
        copy_count.text = item.copyCount.ToString();
        // Boss id is a comma-separated list; its first part gives the icon, so "1001,1002" and
        // "1001" alone both show boss 1001.
        string[] bossArry = item.m_def.m_boss_id.Split(',');
        // Splitting an empty string yields one empty element, so this check skips the lookup and
        // the icon from the previous selection stays.
        if (bossArry.Length > 0 && !string.IsNullOrEmpty(bossArry[0]))
        {
            MonsterPropertyDef monDef = SingleInstance<MonsterPropertyDefManager>.instance.GetDataByID(int.Parse(bossArry[0]));
            // When the monster is missing, an error is logged and boss_icon keeps its old sprite.
            if (monDef == null)
            {
                DebugHelper.LogError(DebugTypeEnum.Custom, "策划配的怪物 ID" + bossArry[0] + " 没找到,报BUG，找策划", true);
            }
            else
            {
                boss_icon.spriteName = monDef.m_head;
            }
        }
        SetDropOut(item.m_def);
    }
    /// <summary>
    /// 创建
    /// </summary>
    private void CreateList()
    {
        // Hides every existing item first, so items left over when defList is shorter stay hidden.
        // For example, with 3 items and 5 definitions, 3 are rebound and 2 are instantiated.
        foreach (PrerogativeItem item in m_list)
            item.gameObject.SetActive(false);
        // 创建滚动栏
        for (int i = 0; i < defList.Count; i++)
        {
            if (m_list.Count > i)
            {
                m_list[i].SetData(defList[i]);
                m_list[i].gameObject.SetActive(true);
            }
            else
            {
                // 实例化
                GameObject itemGg = GameObject.Instantiate(itemPre) as GameObject;
                PrerogativeItem item = itemGg.GetComponent<PrerogativeItem>();
                //设置父控件
                item.transform.parent = m_listGrid.transform;
                // 设置位置
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                item.SetData(defList[i]);
                item.gameObject.SetActive(true);
                // 添加
                m_list.Add(item);
            }
        }
        //如果是初始化界面
        if (isInit)
        {
            //初始化副本信息
            for (int i = 0; i < m_list.Count; i++)
            {
                // Seeds each count from the table's m_free_cd. Copies the server reports are
                // overwritten just below.
                m_list[i].copyCount = SingleInstance<Copy_infoDefManager>.instance.GetDataByID(m_list[i].m_def.m_id).m_free_cd;
            }
            var temp = SingleInstance<CopyMapManager>.instance.m_infos;
            //从服务器拿信息
            foreach (var item in temp)
            {
                // The replay works here because m_list is now populated.
                UpdateDate(item);
            }
            isInit = false;
        }
        //重新排列
        m_listGrid.repositionNow = true;
    }
    /// <summary>
    /// 设置掉落
    /// </summary>
    private void SetDropOut(Copy_infoDef def)
    {
        // Picks one of three drop strings by career. Entries are "itemId,count" separated by ';',
        // and at most five are shown: "2001,3;2002,1" fills slot 0 with item 2001 ×3 and slot 1
        // with 2002 ×1, and hides slots 2–4. iconAry needs at least five slots. Another career or
        // an empty string leaves the slots from the previous selection as they were.
        int types = SingleInstance<GameGlobalData>.instance.playerData.m_info.m_career;
        switch (types)
        {
            //战士掉落
            case (int)CommonEnum.Career_Type.Warrior:
                if (def.m_items_zs != string.Empty)
                {
                    string[] strArry = def.m_items_zs.Split(';');
                    for (int i = 0; i < 5; i++)
                    {
                        if (strArry.Length > i && !string.IsNullOrEmpty(strArry[i]))
                        {
                            string[] str = strArry[i].Split(',');
                            Item item = new Item(int.Parse(str[0]));
                            iconAry[i].SetIcon(item.Icon, int.Parse(str[1]), item.Quality, item.ItemID);
                            iconAry[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            iconAry[i].gameObject.SetActive(false);
                        }
                    }
                }
                break;
            //法师掉落
            case (int)CommonEnum.Career_Type.Mystic:
                // Same parsing as the warrior case, on m_items_fs.
                if (def.m_items_fs != string.Empty)
                {
                    string[] strArry = def.m_items_fs.Split(';');
                    for (int i = 0; i < 5; i++)
                    {
                        if (strArry.Length > i && !string.IsNullOrEmpty(strArry[i]))
                        {
                            string[] str = strArry[i].Split(',');
                            Item item = new Item(int.Parse(str[0]));
                            iconAry[i].SetIcon(item.Icon, int.Parse(str[1]), item.Quality, item.ItemID);
                            iconAry[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            iconAry[i].gameObject.SetActive(false);
                        }
                    }
                }
                break;
            //刺客掉落
            case (int)CommonEnum.Career_Type.Warlord:
                // Same parsing as the warrior case, on m_items_ds.
                if (def.m_items_ds != string.Empty)
                {
                    string[] strArry = def.m_items_ds.Split(';');
                    for (int i = 0; i < 5; i++)
                    {
                        if (strArry.Length > i && !string.IsNullOrEmpty(strArry[i]))
                        {
                            string[] str = strArry[i].Split(',');
                            Item item = new Item(int.Parse(str[0]));
                            iconAry[i].SetIcon(item.Icon, int.Parse(str[1]), item.Quality, item.ItemID);
                            iconAry[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            iconAry[i].gameObject.SetActive(false);
                        }
                    }
                }
                break;
        }
        // Lays out the reward slots at once, after some were shown or hidden.
        itemGrid.Reposition();
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void CloseOnClick()
    {
        SingleInstance<UIManager>.instance.CloseUI<UIPrerogativeCopy>();
    }
    /// <summary>
    /// 提交进入服务器
    /// </summary>
    public void EnterCopyCall()
    {
        // Needs a selection (set by the first item's click in Show) and a passing IsEnter.
        if (null != m_curItem && IsEnter())
        {
            c2gs_pre_enter_copy_map msg = new c2gs_pre_enter_copy_map();
            //进入当前副本
            msg.copy_id = m_curItem.m_def.m_id;
            msg.enter_type = 1;
            SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_pre_enter_copy_map);
            // The panel closes right after sending, without waiting for a reply.
            CloseOnClick();
        }
    }
    /// <summary>
    /// 是否能进入
    /// </summary>
    /// <returns></returns>
    private bool IsEnter()
    {
        // The checks run in order: month card, then level, then remaining count. The first failure
        // opens a hint or message and returns false. The no-card hint's confirm button calls
        // JLBtnCallBack.
        if (!data.isBuy)
        {
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.HintType7,
                                        Helpers.Language(952105),//没有特权不能进入 
                                        SingleInstance<LanguageManager>.instance.GetValueById(70002),//取消回调
                                        () => { SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(); },
                                        Helpers.Language(952104),//回调
                                        delegate()
                                        {
                                            JLBtnCallBack();
                                            SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
                                        });
            return false;
        }
        //判断等级
        if (m_curItem.m_def.m_enterLevel > Helpers.playerInfo.m_level)
        {
            // Raises NewMessage with the required entry level formatted into the language text.
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(952106),m_curItem.m_def.m_enterLevel));
            return false;
        }
        //判断如果次数小于0
        if (m_curItem.copyCount <= 0)
        {
            //可担购买次数大于当前次数
            if (CanButCount() - m_curItem.m_buyCount > 0)
            {
                string content = "{0}";
                //购买顺序
                string buyString = m_curItem.m_def.m_buy_price;
                string[] buyPriceString = buyString.Split(';');
                //绑定购买顺序
                string bind_buy_String = m_curItem.m_def.m_bind_buy_price;
                //当前VIP等级
                int viplevel = SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel;
                //剩余次数
                int residueCount = m_curItem.m_canBuyCount - m_curItem.m_buyCount;
                //VIP可购买次数
                int buyMaxBuyCount = m_curItem.m_canBuyCount;
                #region 赋初始值
                //非绑定金额
                int buyPrice = int.Parse(buyPriceString[m_curItem.m_buyCount]);
                #endregion
                #region 赋值
                //如果有绑定金额
                if (!string.IsNullOrEmpty(bind_buy_String))
                {
                    string[] bindBuyPrice = bind_buy_String.Split(';');
                    // The bound price is indexed the same way, by the number already bought.
                    int bindBuyMoney = int.Parse(bindBuyPrice[m_curItem.m_buyCount]);
                    //绑定金额
                    content = SingleInstance<LanguageManager>.instance.GetValueById(70123);
                    // The placeholders are price, VIP level, remaining purchases and bound price,
                    // in that order.
                    content = string.Format(content, buyPrice, viplevel, residueCount,bindBuyMoney );
                }
                //非绑定中
                else
                {
                    content = SingleInstance<LanguageManager>.instance.GetValueById(10131);
                    content = string.Format(content, buyPrice, viplevel, residueCount);
                }
                #endregion
                // The confirm button calls Buy. Because IsEnter still returns false, entry after a
                // purchase happens only through Buy's coroutine.
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.HintType7,
                        content,//挑战次数不足，是否花费{0}珍珠购买1次{1}
                        SingleInstance<LanguageManager>.instance.GetValueById(70002),//取消回调
                        () => { SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(); },
                        SingleInstance<LanguageManager>.instance.GetValueById(300014),
                        Buy);
            }
            else
            {
                string content = SingleInstance<LanguageManager>.instance.GetValueById(70122);
                string cancelFun = SingleInstance<LanguageManager>.instance.GetValueById(70001);
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>().SetHint(HintType.HintType4,
                           content,//挑战次数不足，您的VIP等级已无可购买次数。
                           cancelFun,//取消回调
                           () => { SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(); });
            }
            return false;
        }
        return true;
    }
    /// <summary>
    /// 购买次数
    /// </summary>
    private void Buy()
    {
        // Sends the purchase, closes the hint, then enters after a fixed delay instead of waiting
        // for the purchase reply.
        c2gs_buy_copy_map_cd msg = new c2gs_buy_copy_map_cd();
        msg.copy_id = m_curItem.m_def.m_id;
        SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_buy_copy_map_cd);
        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>();
        StartCoroutine(WaitEnter());
    }

    IEnumerator WaitEnter()
    {
        // m_curItem is read after the delay, so whatever is selected at that moment is entered.
        yield return new WaitForSeconds(0.2f);
        {
            c2gs_pre_enter_copy_map msg = new c2gs_pre_enter_copy_map();
            //进入当前副本
            msg.copy_id = m_curItem.m_def.m_id;
            // Here enter_type is taken from the definition's map type.
            msg.enter_type = m_curItem.m_def.m_mapType;
            SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_pre_enter_copy_map);
            CloseOnClick();
        }
    }
    /// <summary>
    /// 点击激活按钮
    /// </summary>
    public void JLBtnCallBack()
    {
        // Closes this panel and clears the UI state before opening the reward activity.
        CloseOnClick();
        SingleInstance<UIManager>.instance.ClearState();
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SingleInstance<ActivityManager>.instance.OpenRewardActivity();
    }
    /// <summary>
    /// 点击选中其他
    /// </summary>
    private void OnSelete(PrerogativeItem item)
    {
        // Compares items by definition id: the matching item is highlighted and the passed item
        // becomes m_curItem, while every other item is cleared.
        for (int i = 0; i < m_list.Count; i++)
        {
            if (m_list[i].m_def.m_id == item.m_def.m_id)
            {
                m_list[i].OnSelete();
                m_curItem = item;
            }
            else
            {
                m_list[i].ClearSelete();
            }
        }
    }
    /// <summary>
    /// 担当前担剩余购买次数
    /// </summary>
    private int CanButCount()
    {
        // m_vip_BuyCount is a ';' list indexed by VIP level: "0;1;2;3" at VIP 2 gives 2. A VIP
        // level past the end of the list gives -1. The result is also written to
        // m_curItem.m_canBuyCount.
        int vipLevel = SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel;
        // An empty string leaves no purchases (-1 below), not the m_vipData of an earlier call.
        m_vipData = new int[0];
        if (m_curItem.m_def.m_vip_BuyCount != string.Empty)
        {
            string[] strArry = m_curItem.m_def.m_vip_BuyCount.Split(';');
            m_vipData = new int[strArry.Length];
            for (int i = 0; i < strArry.Length; i++)
            {
                m_vipData[i] = int.Parse(strArry[i]);
            }
        }
        if (vipLevel < m_vipData.Length)
        {
            m_curItem.m_canBuyCount = m_vipData[vipLevel];
            return m_vipData[vipLevel];
        }
        else
        {
            m_curItem.m_canBuyCount = -1;
            return -1;
        }
    }
}

/// <summary>
/// 每一个item信息
/// </summary>
public class PrerogativeItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UISprite m_back;
    [SerializeField]
    private UISprite m_sprite;
    /// <summary>
    /// 副本次数
    /// </summary>
    public int copyCount;
    /// <summary>
    /// 已进副本次数
    /// </summary>
    public int m_enterCount;
    /// <summary>
    /// 购买次数
    /// </summary>
    public int m_buyCount;
    /// <summary>
    /// VIP能购买范围
    /// </summary>
    public int m_canBuyCount;
    //副本信息
    public Copy_infoDef m_def;

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="def"></param>
    public void SetData(Copy_infoDef def)
    {
        // Only the definition and the name change. copyCount and the other counters of a reused
        // item keep their old values until CreateList or UpdateDate sets them.
        m_def = def;
        if (m_name != null)
        {
            m_name.text = Helpers.Language(def.m_name);
        }
    }
    /// <summary>
    /// 点击
    /// </summary>
    public void OnClick()
    {
        //右边信息页面刷新
        SingleInstance<UIEventManager>.instance.OnEvent<PrerogativeItem>(UIEventEnum.RefRightPanle, this);
        // Raises RefRightPanle before CopyClearSelete; PrerogativeClo handles both.
        SingleInstance<UIEventManager>.instance.OnEvent<PrerogativeItem>(UIEventEnum.CopyClearSelete, this);
    }
    /// <summary>
    /// 点击选中
    /// </summary>
    public void OnSelete()
    {
        //右边信息页面刷新               
        m_back.spriteName = "1fra_xiaotukuangzi1";
        m_sprite.spriteName = "1fra_huodongdikuang1";
        m_name.color = new Color(0.933333343f, 0.7882353f, 0.4f);
    }
    /// <summary>
    /// 清空选中
    /// </summary>
    public void ClearSelete()
    {
        // Swaps back the two sprites and the name colour that OnSelete sets.
        m_back.spriteName = "1fra_xiaotukuangzi2";
        m_sprite.spriteName = "1fra_huodongdikuang";
        m_name.color = new Color(0.8862745f,0.8862745f,0.8862745f);
    }
}
/// <summary>
/// 特权副
/// </summary>
public class UIPrerogativeCopy : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    /// <summary>
    /// One name serves as both the GameObject name and the resource to load.
    /// </summary>
    private const string Name = "UIPrerogativeCopy";
    void Start()
    {
        name = Name;
        InitResource(Name,InitDate);
    }

    public override bool IsShield()
    {
        return true;
    }
    public override void Show()
    {
        base.Show();
        // Every Show raises ShowPrerogativeCopy, so the list is rebuilt and the first item
        // reselected each time the panel opens.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShowPrerogativeCopy);
    }
    public override void Hide()
    {
        base.Hide();
    }
    private void InitDate(bool b)
    {
        if (b)
        {
            // Runs only when the load succeeds, and keeps this order: Init fills defList, then
            // Show builds the list from it.
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.InitPrerogativeCopy);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ShowPrerogativeCopy);
        }
    }
}
