/*
 * Drives the left half of the equipment recast panel. It shows the selected item, its current and
 * newly rolled stone holes, the material needed and the lock cost, and it sends recast and
 * stone-unload requests to the map server. A selection arrives through the EquipRecostItemChange
 * event in RefreshEquipInfo, which fills the panel, loads the material row through RefreshItemInfo
 * and primes the lock price through LockHoleCallBack. Lock clicks on each RecostGemHole change the
 * lock counter shared in Helpers and raise EquipRecostItemLock, which reads the price for that
 * count from m_castList. A server result reaches RefreshNewAttribute, which writes the rolled
 * values into curItem, redraws both hole columns and keeps the new stone list in oldList for the
 * next round.
 */
using UnityEngine;
using System.Collections;
using ProtoNetWorkMessage;
using System.Collections.Generic;

public class EquipRecostLeft: MonoBehaviour
{    
    /// <summary>
    /// 铜钱
    /// </summary>
    private const string coin_sprite = "1icon_jingbi";
    /// <summary>
    /// 元宝
    /// </summary>
    private const string gold_sprite = "1icon_yuanbao";
    /// <summary>
    /// 绑定元宝
    /// </summary>
    private const string bindgold_sprite = "1icon_jinquan";
    [SerializeField]
    private UISprite         m_eIcon;                    //装备icon
    [SerializeField]
    private UISprite         m_eQua;                    //装备名称前的icon
    [SerializeField]
    private UILabel          m_eName;                   //装备Label
    [SerializeField]
    private UILabel          m_eLv;                     //装备等级需求
    [SerializeField]
    private UILabel          m_eStrong;                 //Strong
    [SerializeField]
    private GameObject       m_eBind;                   //装备是否绑定
    [SerializeField]
    private RecostGemHole[]  old_attribute;             //旧属性孔
    /// <summary>
    /// Indexed in step with the item's stone list. Hole i in new_attribute takes its grey or
    /// new-value colour from the lock state of hole i in old_attribute.
    /// </summary>
    [SerializeField]
    private RecostGemHole[]  new_attribute;             //新属性孔
    [SerializeField]
    private UISprite         m_iIcon;                   //重铸需要材料的icon
    [SerializeField]
    private UILabel          m_iName;                   //重铸需要材料的名字
    [SerializeField]
    private UILabel          m_iNum;                    //重铸需要材料的个数
    [SerializeField]
    private UIToggle         m_lockGold;                //使用元宝来重铸
    [SerializeField]
    private UIToggle         m_lockBindGold;            //使用绑定元宝来重铸
    [SerializeField]
    private GameObject       m_lockGoldType;            //重铸需要的货币类型
    [SerializeField]
    private UILabel          m_lockCost;                //锁定属性需要消耗数
    /// <summary>
    /// 重铸属性数值
    /// </summary>
    private int[]            lockNum;

    private  Item            curItem;                   //当前装备
    private  int             BodyOrBag=1;               //当前装备是在玩家身上还是背包里面  1-背包 2-身上
	private int              costItemID;                //重铸配方使用材料ID
	private int              cosItemNum;                //消耗数量

    /// <summary>
    /// Sent as cost_type with each recast. LockHoleCallBack sets 2 for the UseGold toggle and 4 for
    /// the other toggle, which matches this default.
    /// </summary>
    private int              MoneyType = 4;             //消耗货币类型
    private int              costMoney;                 //锁定属性需要消耗钱数
    /// <summary>
    /// True while the m_cost2 price table is loaded, so SureBtnCallBack checks m_bindGold; false
    /// means m_cost and m_gold.
    /// </summary>
    private bool             b;                         //记录当前使用哪个货币进行重置
    /// <summary>
    /// Entry n-1 is the price for locking n holes. CostList fills it from the recast table.
    /// </summary>
    private List<int>        m_castList = new List<int>();//重铸属性消耗元宝消耗
    /// <summary>
    /// Stone list of curItem as shown in the old column. It is replaced by the item's fresh list
    /// after each recast result.
    /// </summary>
    private List<Stone_Item_Info> oldList;              //缓存锁定属性
    #region Mono
    void Awake()
    {
        // Subscribing in Awake means the EquipRecostItemChange event that the list panel raises
        // from its Start is already heard, whichever Start runs first.
        UIEventManager.instance.AddEvent<Item>(UIEventEnum.EquipRecostItemChange, RefreshEquipInfo);
        UIEventManager.instance.AddEvent(UIEventEnum.EquipRecostRefInlay_Op, Ref);
        UIEventManager.instance.AddEvent<int>(UIEventEnum.EquipRecostRefItem, RecostPaperRef);
    }
    void Start()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.EquipRecostItemLock, EquipRecostItemLock);
        UIEventManager.instance.AddEvent<List<Stone_Item_Info>,bool>(UIEventEnum.EquipRecostOldHoleRef,RefreshOldAttribute);
        UIEventManager.instance.AddEvent<IList <recast_prop>, long, int>(UIEventEnum.EquipRecostResult, RefreshNewAttribute);
        /*
         * 添加属性孔回调
         */
        for (int i = 0; i < old_attribute.Length;i++ )
        {
            // Clicking an old hole can offer to unload its stone; see GemDownCallBack.
            UIEventListener.Get(old_attribute[i].gameObject).onClick = GemDownCallBack;
        }
    }
    /// <summary>
    /// Removes every handler added in Awake and Start, so the event manager keeps no reference to a
    /// destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<Item>(UIEventEnum.EquipRecostItemChange, RefreshEquipInfo);
        UIEventManager.instance.RemoveEvent(UIEventEnum.EquipRecostItemLock, EquipRecostItemLock);
        UIEventManager.instance.RemoveEvent<List<Stone_Item_Info>,bool>(UIEventEnum.EquipRecostOldHoleRef, RefreshOldAttribute);
        UIEventManager.instance.RemoveEvent<IList<recast_prop>, long, int>(UIEventEnum.EquipRecostResult, RefreshNewAttribute);
        UIEventManager.instance.RemoveEvent(UIEventEnum.EquipRecostRefInlay_Op, Ref);
        UIEventManager.instance.RemoveEvent<int>(UIEventEnum.EquipRecostRefItem, RecostPaperRef);
    }
    /// <summary>
    /// 刷新界面显示
    /// </summary>
    void Ref()
    {
        // Re-reads the current item after an inlay change. With no item, the panel stays cleared.
        if (curItem != null)
            RefreshEquipInfo(curItem);
    }
    #endregion
    #region 装备更新
    /// <summary>
    /// 更换装备更新界面
    /// </summary>
    /// <param name="item">装备</param>
    void RefreshEquipInfo(Item item)
    {
        // A null item, as sent when the equipment list is empty, clears the panel through Recaver.
        if (item == null)
        {
            Recaver();
            return;
        }
        // The lock count restarts at zero because every hole lock is reset further down.
        Helpers.instance.CurRecostLockNum = 0;
        curItem = item;
        m_eIcon.spriteName = curItem.Icon;
        m_eName.text = curItem.Name;
        m_eQua.spriteName = Helpers.instance.GetQualityIconName(curItem.Quality);
        m_eLv.gameObject.SetActive(true);
        m_eLv.text = curItem.EquipLevel.ToString();
        m_eStrong.text = "+" + curItem.StrongLevel;
        if (curItem.StrongLevel.Equals("0"))
            m_eStrong.text = string.Empty;
        if (curItem.Bind.Equals(1))
            m_eBind.SetActive(true);
        else
            m_eBind.SetActive(false);
        
        // Bind gold is the default lock currency. The LockHoleCallBack call at the end of this
        // method loads its price table.
        m_lockBindGold.Set(true);
        m_lockGold.Set(false);
        m_lockCost.text = string.Empty;
        // Items listed in Helpers.equipNum count as worn (2) and anything else as in the bag (1).
        // The value goes out as pos in both the recast and the unload request.
        if (Helpers.instance.equipNum.Contains(curItem.ID))
            BodyOrBag=2;
        else
            BodyOrBag=1;
        for (int i = 0; i < new_attribute.Length; i++)
        {
            new_attribute[i].SetVisiable(false);
        }
        oldList = curItem.GetStone_Item_Info;
        // Lock cap is one less than the hole count, so at least one hole stays unlocked. For 4
        // holes the cap is 3.
        Helpers.instance.CurRecostLockMax = oldList.Count-1;
        // Holes beyond the item's stone count stay hidden. Shown holes are filled and unlocked.
        for (int i = 0; i < old_attribute.Length; i++)
        {
            old_attribute[i].gameObject.SetActive(false);
            if (i < oldList.Count)
            {
                old_attribute[i].gameObject.SetActive(true);
                old_attribute[i].SetData(oldList[i], i);
                old_attribute[i].RecaverLock();
            }
        }
        //刷新item
        RefreshItemInfo();
        // Called with the bind gold toggle, which was just switched on, so MoneyType becomes 4 and
        // m_cost2 is parsed.
        LockHoleCallBack(m_lockBindGold);
    }
    /// <summary>
    /// 刷新旧属性
    /// </summary>
    /// <param name="lis"></param>
    void RefreshOldAttribute(List<Stone_Item_Info> lis,bool lo=false)
    {
        Helpers.instance.CurRecostLockMax = oldList.Count - 1;
        for (int i = 0; i < old_attribute.Length; i++)
        {
            old_attribute[i].gameObject.SetActive(false);
            if (i < lis.Count)
            {
                old_attribute[i].gameObject.SetActive(true);
                old_attribute[i].SetData(lis[i], i);
                if (lo)
                    old_attribute[i].RecaverLock();
            }
        }
        //重铸按钮,取消锁定物品
        if (lo)
        {
            UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            Helpers.instance.CurRecostLockNum = 0;
        }
    }

    void RefreshNewAttribute(IList<recast_prop> lis, long id, int pos)
    {
        // Results for any equipment other than curItem are ignored.
        if(curItem.ID!=id)
        {
            return;
        }
        for (int i = 0; i < lis.Count; i++)
        {
            // Each recast_prop writes its value into the matching stone of curItem.
            curItem.RecastItemStone(lis[i].id,lis[i].value);

        }
        // The old column is redrawn from oldList with locks kept, before oldList is replaced
        // below.
        RefreshOldAttribute(oldList,false);
        //刷新新属性
        List<Stone_Item_Info> tempList = curItem.GetStone_Item_Info;
        for (int i = 0; i < new_attribute.Length; i++)
        {
            new_attribute[i].gameObject.SetActive(false);
            if (i < tempList.Count)
            {
                new_attribute[i].gameObject.SetActive(true);
                new_attribute[i].SetData(tempList[i], i);
                // Locked holes show grey in the new column. Unlocked ones get the new-value colour
                // because LockColor is called with bNew true.
                new_attribute[i].LockColor(old_attribute[i].Lock,true);
            }
        }
        oldList = null;
        // The rolled list becomes the baseline for the next recast.
        oldList=tempList;
        RefreshItemInfo();
    }
    #endregion
    #region 材料更新
    /// <summary>
    /// 更新重铸item
    /// </summary>
    void RefreshItemInfo()
    {
        if (curItem!=null)
        {
            // The recast recipe is looked up by item template id. A missing entry is logged, and
            // the material row keeps whatever it showed before.
            RecastDef recastDef=RecastDefManager.instance.GetDataByID(curItem.ItemID);
            if(recastDef==null)
            {
                UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.UI, string.Format("recast.xls 没有id为{0}的装备，详情问策划", curItem.ItemID), true);
                return;
            }
            // m_item holds "itemId,count": for "1001,3", costItemID becomes 1001 and cosItemNum
            // becomes 3. Any other shape keeps the previous values. A non-numeric part makes
            // int.Parse throw.
            string[] itemStr=recastDef.m_item.Split(',');
            if(itemStr.Length==2)
            {
                costItemID=int.Parse(itemStr[0]);
                cosItemNum=int.Parse(itemStr[1]);
            }
            m_iIcon.spriteName = new Item(costItemID).Icon;
            m_iName.text = new Item(costItemID).Name;
            // Shown as needed/owned inside an NGUI colour tag. The tag differs when the player
            // owns fewer than needed.
            if (cosItemNum > UIHelper.GetItemNumber(costItemID))
            {
                m_iNum.text = "[ff0000]" + cosItemNum + "/" + UIHelper.GetItemNumber(costItemID)+"[-]";
            }
            else
            {
                m_iNum.text = "[09E127]" + cosItemNum + "/" + UIHelper.GetItemNumber(costItemID)+"[-]";
            }
        }
    }
    #endregion
    /// <summary>
    /// Price for the current lock count is m_castList[count-1]. With two locks and a table of
    /// 10,20,40, the cost is 20. No locks means cost 0 and an empty label. The table needs at least
    /// as many entries as locks allowed.
    /// </summary>
    void EquipRecostItemLock()
    {
        if (Helpers.instance.CurRecostLockNum==0)
        {
            m_lockCost.text = string.Empty;
            costMoney = 0;
        }
        else
        {
            m_lockCost.text = m_castList[Helpers.instance.CurRecostLockNum-1].ToString();
            costMoney = m_castList[Helpers.instance.CurRecostLockNum - 1];
        }
    }
    #region 按钮回调
    /// <summary>
    /// Returns the panel to its empty state: no item, bag position, every hole hidden, lock cap and
    /// count zero, no cost shown, bind gold selected.
    /// </summary>
    void Recaver()
    {
        curItem = null;
        BodyOrBag=1;
        m_eIcon.spriteName = string.Empty; //装备icon
        m_eName.text = string.Empty ;    //装备名称
        m_eQua.spriteName = string.Empty;  //装备名称前的icon
        m_eLv.text = string.Empty;  m_eStrong.text = string.Empty;
        m_eBind.SetActive(false);
        m_eLv.gameObject.SetActive(false);
        for (int i = 0; i < old_attribute.Length; i++)
        {
            old_attribute[i].SetVisiable(false);
        }
        for (int i = 0; i < new_attribute.Length; i++)
        {
            new_attribute[i].SetVisiable(false);
        }
        m_iIcon.spriteName = string.Empty;   //重铸需要材料的icon
        m_iName.text = string.Empty;  m_iNum.text = string.Empty ;   //重铸需要材料的个数
        Helpers.instance.CurRecostLockMax = 0;
        Helpers.instance.CurRecostLockNum = 0;
        m_lockCost.text = string.Empty;
        m_lockBindGold.Set(true);
        m_lockGold.Set(false);
    }
    /// <summary>
    /// 解析锁定属性消耗
    /// </summary>
    /// <param name="str">原始的消耗</param>
    void CostList(string str)
    {
        m_castList.Clear();
        string[] temp=str.Split(';');
        for (int i = 0; i < temp.Length;i++ )
        {
            if (string.IsNullOrEmpty(temp[i]))
                continue;
            string[] costItem=temp[i].Split(',');
            m_castList.Add(int.Parse(costItem[1]));
        }

    }
    /// <summary>
    /// 属性锁定消耗选择
    /// </summary>
    /// <param name="toggle"></param>
    public void LockHoleCallBack(UIToggle toggle)
    {
        if (toggle.name.Equals("UseGold"))
        {
            if (toggle.value)
            {
                MoneyType = 2;
                m_lockGoldType.SetActive(false);
                RecastDef recastDef = curItem != null ? RecastDefManager.instance.GetDataByID(curItem.ItemID) : null;
                if (recastDef != null)
                {
                    string str = recastDef.m_cost;
                    CostList(str);
                    b = false;
                    // Re-prices the current lock count against the table just loaded.
                    EquipRecostItemLock();
                }
                else
                {
                    m_lockCost.text = string.Empty;
                }
            }
        }
        else
        {
            if (toggle.value)
            {
                MoneyType = 4;
                m_lockGoldType.SetActive(true);
                if (curItem!=null)
                {
                    RecastDef recastDef = RecastDefManager.instance.GetDataByID(curItem.ItemID);
                    if (recastDef != null)
                    {
                        string str = recastDef.m_cost2;
                        CostList(str);
                        b = true;
                        EquipRecostItemLock();
                    }

                }
                else
                {
                    // With no item, only the cost label is cleared; MoneyType and m_lockGoldType
                    // have already switched.
                    m_lockCost.text = string.Empty;
                }
              
            }
        }
    }
    /// <summary>
    /// 刷新重铸所需的东西
    /// </summary>
    /// <param name="id"></param>
    void RecostPaperRef(int id)
    {
        // Acts only when the changed item is the recast material and the panel's parent is active
        // in the hierarchy. Uses the same needed/owned format as RefreshItemInfo.
        if (id == this.costItemID && this.transform.parent.gameObject.activeInHierarchy)
        {
            if (cosItemNum > UIHelper.GetItemNumber(costItemID))
            {
                m_iNum.text = "[ff0000]" + cosItemNum + "/" + UIHelper.GetItemNumber(costItemID) + "[-]";
            }
            else
            {
                m_iNum.text = "[09E127]" + cosItemNum + "/" + UIHelper.GetItemNumber(costItemID) + "[-]";
            }
        }
    }
    /// <summary>
    /// 开始重铸
    /// </summary>
    public void SureBtnCallBack()
    {
        // Checks run in order: a filled unlocked hole, then the currency for the lock cost, then
        // the material count. The request is sent only when all of them pass.
        if (curItem == null) return;
        AudioPlayHelper.PlaySFX(4013);
        List<Stone_Item_Info> lis = curItem.GetStone_Item_Info;
        //如果有属性孔存在新属性则不能进行重铸，需要替换才可重铸
        for (int i = 0; i < lis.Count; i++)
        {   
            if (old_attribute[i].m_gem.spriteName!=string.Empty &&!old_attribute[i].Lock)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage,LanguageManager.instance.GetValueById(70402));
                return;
            }
        }
        // b picks the balance to test. costMoney is 0 with no locks, so the check then passes.
        if(b && costMoney > GameGlobalData.instance.playerData.m_bindGold)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.NewMessage,LanguageManager.instance.GetValueById(70400));
            return;
        }
        else if (!b && costMoney > GameGlobalData.instance.playerData.m_gold)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, LanguageManager.instance.GetValueById(70399));
            return;
        }
        if( cosItemNum> UIHelper.GetItemNumber(costItemID))
        {
           // When material is short, a two-button hint either opens the get-path panel for the
           // material or goes to the mall for it. No request is sent.
           UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Show_Two, LanguageManager.instance.GetValueById(320400), LanguageManager.instance.GetValueById(901091), () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                UIGetPath.m_itemId = costItemID;
                UIManager.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
           },Helpers.instance.GetLanguageString(950062), () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                GetPathManger.instance.GoToMall(costItemID);
           });
           return;
        }
        // Sends the hole ids of the locked holes along with the currency type and the worn/bag
        // position.
        c2gs_equip_recast EquipRecast=new c2gs_equip_recast();
        EquipRecast.equip_id=curItem.ID;
        EquipRecast.locks.Clear();
        for (int i = 0; i < lis.Count; i++)
        {
            if (old_attribute[i].Lock)
            {
                EquipRecast.locks.Add(lis[i].hole_id);
            }
        }
        EquipRecast.cost_type = MoneyType;
        EquipRecast.pos = BodyOrBag;
        MapServer.instance.Send(EquipRecast, GameCode.cmd_c2gs_equip_recast);
    }
    #endregion
    #region 属性槽回调
    /// <summary>
    /// Only holes with a gem sprite react. The hint shows the stone's m_unload_coin and its item
    /// name. Confirming sends c2gs_stone_inlay with op_type 2 for this hole's id and stone id, plus
    /// the equipment's bind flag.
    /// </summary>
    void GemDownCallBack(GameObject go)
    {
        RecostGemHole helo = go.GetComponent<RecostGemHole>();
        ItemDef itemDef = ItemDefManager.instance.GetDataByID(helo.StoneId);
        StoneDef stoneDef = StoneDefManager.instance.GetDataByID(helo.StoneId);
        if (helo.m_gem.spriteName != string.Empty)
        {
            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Show_Two, string.Format(Helpers.instance.GetLanguageString(404011), stoneDef.m_unload_coin,itemDef.m_name),Helpers.instance.GetLanguageString(70002), () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

            }, Helpers.instance.GetLanguageString(70001), () =>
            {
                c2gs_stone_inlay uninlay = new c2gs_stone_inlay();
                uninlay.op_type = 2;
                uninlay.pos = BodyOrBag;
                uninlay.equip_id = curItem.ID;
                uninlay.hole_id = helo.HeloId;
                uninlay.stone_data_id = helo.StoneId;
                uninlay.bind = curItem.Bind;
                MapServer.instance.Send(uninlay, GameCode.cmd_c2gs_stone_inlay);
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            });
        }
    }
    #endregion
}
