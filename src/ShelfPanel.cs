/*
 * Shows the player's own auction listings from UAuctionData.RoleAuctionInfoList as a grid of
 * pooled ShelfGoodItem rows, and it tracks the selected row and the player's gold. Awake
 * subscribes to three events: row selection, list refresh and money change. OnDestroy removes the
 * same three handlers. The selected row's ID and unit price are what DownShelfCallBack sends to
 * take a listing down.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ProtoNetWorkMessage;


/// <summary>
/// 我上架的行UI
/// </summary>
public class ShelfPanel : MonoBehaviour {


    //物品展现区域
    [SerializeField]
    protected UIGrid m_GoodItemsGrid;
    protected Vector3 GoodItemsPanelPos = new Vector3(-3f, -49, 0);
    //物品数量显示
    [SerializeField]
    protected UILabel m_GoodNum;
    //金币
    [SerializeField]
    protected UILabel m_HaveGold;
    //单个物品
    [SerializeField]
    protected ShelfGoodItem GoodItem;
    //选中框
    [SerializeField]
    protected GameObject Cheak;
    //单个物品集合
    private List<ShelfGoodItem> GoodItemsList = new List<ShelfGoodItem>();
    //当前物品
    private ShelfGoodItem CurrentGoodItem;



    // Use this for initialization
    void Awake()
    {
        //注册选中框的事件
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<GameObject>(UIEventEnum.Auction_ShelfCheak, SetCheak);
        //注册物品显示的事件
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Auction_ShelfGoodShow, InitGoodsItem);
        //注册刷事件
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, InitData);
    }

	// Use this for initialization
	void Start () {

        // Fills the gold label once from the global player data. Later changes arrive through
        // MainPlayerMoneyChange.
        InitData(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnDestroy()
    {
        //释放选中框的事件
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<GameObject>(UIEventEnum.Auction_ShelfCheak, SetCheak);
        //释放物品显示的事件
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Auction_ShelfGoodShow, InitGoodsItem);
        //释放刷新事件
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, InitData);
    }


    #region-------------对外接口区
    /// <summary>
    /// 显示行
    /// </summary>
    public void Show()
    {
        //生成列表
        InitGoodsItem();
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 隐藏行
    /// </summary>
    public void Hide()
    {
        // Clearing the selection makes DownShelfCallBack do nothing until a row is selected again.
        Recaver();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 下架物品的回调
    /// </summary>
    public void DownShelfCallBack()
    {
        // With no selected row, nothing is sent. The local list is not changed here; the grid is
        // rebuilt when Auction_ShelfGoodShow is raised, which ChangeRoleAuctionInfo does after
        // removing an entry.
        if(CurrentGoodItem == null)
        {
            return;
        }
        c2gs_auction_down _auction = new c2gs_auction_down();
        _auction.id = CurrentGoodItem.ID;
        _auction.price = CurrentGoodItem.Unit;
        SingleInstance.SingleInstance<MapServer>.instance.Send(_auction, GameCode.cmd_c2gs_auction_down);
    }
    #endregion



    #region---------------事件响应区
    /// <summary>
    /// --初始化购物栏位置
    /// </summary>
    private void InitGoodsItem()
    {
        // Resets the scroll view to its initial position and a zero clip offset before the rows
        // are refilled.
        m_GoodItemsGrid.transform.parent.transform.localPosition = GoodItemsPanelPos;
        m_GoodItemsGrid.transform.parent.transform.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        //隐藏物品
        GoodItemsList.ForEach(x => { x.gameObject.SetActive(false); });

        List<Auction_Info> _list = SingleInstance.SingleInstance<UAuctionData>.instance.RoleAuctionInfoList;
        // Rows are pooled by index. Existing rows are refilled and shown, extra rows are cloned
        // from the GoodItem template under the grid, and rows past the list length stay hidden
        // from the step above. Example: with 5 pooled rows and 3 listings, rows 0–2 are refilled
        // and rows 3–4 stay hidden. With 7 listings, all 5 are refilled and 2 new clones are
        // added.
        for(int i = 0; i < _list.Count;i++)
        {
            if(i < GoodItemsList.Count)
            {
                GoodItemsList[i].SetData(_list[i].AuctionItem, _list[i].Price, _list[i].TotalPrice, _list[i].ID, _list[i].Expire);
                GoodItemsList[i].gameObject.SetActive(true);
            }
            else
            {
                GameObject _object = Instantiate(GoodItem.gameObject) as GameObject;
                _object.transform.parent = m_GoodItemsGrid.transform;
                _object.transform.localPosition = Vector3.zero;
                _object.transform.localScale = Vector3.one;
                _object.SetActive(true);

                ShelfGoodItem _shelf = _object.GetComponent<ShelfGoodItem>();
                _shelf.SetData(_list[i].AuctionItem, _list[i].Price, _list[i].TotalPrice, _list[i].ID, _list[i].Expire);

                GoodItemsList.Add(_shelf);
            }
            
            
        }
        // The grid re-lays out its children. The first row is then selected, so the check frame
        // and CurrentGoodItem follow the new data.
        m_GoodItemsGrid.repositionNow = true;
        if(_list.Count > 0)
        {
            SetCheak(GoodItemsList[0].gameObject);
        }
        m_GoodNum.text = _list.Count.ToString();  
    }

    /// <summary>
    /// 回收处理
    /// </summary>
    private void Recaver()
    {
        CurrentGoodItem = null;
    }



    /// <summary>
    /// 选中框的设置
    /// </summary>
    /// <param name="sender"></param>
    private void SetCheak(GameObject sender)
    {
        // The check frame is re-parented under the chosen row at local zero, so it moves with that
        // row. The selection becomes the ShelfGoodItem on the sender.
        CurrentGoodItem = sender.GetComponent<ShelfGoodItem>();
        Cheak.transform.parent = sender.transform;
        Cheak.transform.localPosition = Vector3.zero;
        Cheak.SetActive(true);
    }

    /// <summary>
    /// 初始化界面数据
    /// </summary>
    private void InitData(PlayerData data)
    {
        m_HaveGold.text = data.m_gold.ToString();
    }

    #endregion
}
