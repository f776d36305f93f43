/*
 * Builds the scrolling list of equipment eligible for star upgrade and broadcasts the selected
 * item to the detail panel. Eligible items are worn non-honor items of level 50 or more whose
 * quality is not 1 or 2, plus bag equipment of level 50 or more with quality above 2. Rows are
 * pooled: InitBox creates 50, more are added when the list is longer, and unused rows are blanked
 * with SetData(null,false). Recaver restores the scroll and rebuilds the list with the first item
 * selected, while Ref rebuilds it without changing the selection. The selection marker mChoose is
 * reparented onto the chosen row.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;


public class EquipUpStartRight : MonoBehaviour {
    private const string DEFTCHOOSE = "button_weixuanzhong";
    private const string CHOOSE = "button_xuanzhong";

    [SerializeField]
    protected UIGrid mGrid;                           //装备表

    [SerializeField]
    protected EquipUpStartItem mStartItem;           //装备预设

    [SerializeField]
    protected UILabel mCoin;

    [SerializeField]
    protected UILabel mGold;

    [SerializeField]
    protected GameObject mChoose;
    
    /// <summary>
    /// Set in Start from the authored scroll state, then reapplied by Recaver.
    /// </summary>
    protected Vector2 mOffSet = Vector2.zero;
    protected Vector3 mPanelSet = Vector3.zero;

    private List<EquipUpStartItem> mList = new List<EquipUpStartItem>();

    /// <summary>
    /// The number of rows created up front by InitBox.
    /// </summary>
    private int BoxInitNum = 50;

    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<GameObject>(UIEventEnum.EquipUpStartChooseChange, EquipBaptizeChooseChange);
    }
    // Use this for initialization
    void Start () {

        // The authored scroll offset and position are captured first, because Recaver restores
        // the scroll to mOffSet and mPanelSet.
        mOffSet = mGrid.transform.parent.GetComponent<UIPanel>().clipOffset;
        mPanelSet = mGrid.transform.parent.localPosition;
        // Recaver already calls ShowEquipList, so the list is built once before InitBox adds its
        // rows and again afterwards.
        Recaver();
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.EquipUpStartRecaver, Recaver);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.EquipUpStartRef, Ref);
        InitBox();
        ShowEquipList();
	}
	
	// Update is called once per frame
	void Update ()
    {
    }
    void FixedUpdate()
    {
        // Refreshes the balances on each physics step, with mCoin showing bind coin and mGold
        // showing gold. Unity's bool check skips this once either label is destroyed.
        if (mCoin && mGold)
        {
            mCoin.text = SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin.ToString();
            mGold.text = SingleInstance<GameGlobalData>.instance.playerData.m_gold.ToString();
        }
    }
    //销毁
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.EquipUpStartRecaver, Recaver);

        SingleInstance<UIEventManager>.instance.RemoveEvent<GameObject>(UIEventEnum.EquipUpStartChooseChange, EquipBaptizeChooseChange);

        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.EquipUpStartRef, Ref);

    }

    //初始化
    private void InitBox()
    {
        for (int i = 0; i < BoxInitNum; i++)
        {
            // Pool rows are copies of the prefab, reset to local zero with unit scale and started
            // empty.
            GameObject go = Instantiate(mStartItem.gameObject) as GameObject;
            go.SetActive(true);
            go.transform.parent = mGrid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            EquipUpStartItem item = go.GetComponent<EquipUpStartItem>();
            item.SetData(null, false);
            mList.Add(item);
        }
        mGrid.repositionNow = true;
    }

    //展示装备列表
    private void ShowEquipList()
    {
        // 获取装备列表

        List<Item> curList = new List<Item>();
        
        // Worn items must be non-null, not honor items, level 50 or more, and not quality 1 or 2.
        EquipMent[] datas = SingleInstance<GameGlobalData>.instance.playerData.m_equips.m_equips;

        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i] != null && datas[i].m_Item != null && !datas[i].m_Item.GetItemType.Equals(ITEM_TYPE.HONOR_ITEM))
            {
                if (datas[i].m_Item.EquipLevel >= 50)
                {
                    if (datas[i].m_Item.Quality.Equals(1) || datas[i].m_Item.Quality.Equals(2))
                    {
                        continue;
                    }
                    curList.Add(datas[i].m_Item);
                }
                   
            }
        }
        datas = null;
        //获取包裹里的装备
        List<Item> bagequips = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM);
        foreach (var item in bagequips)
        {
            // Bag items must be level 50 or more with quality above 2.
            if (item.EquipLevel >= 50 && item.Quality > 2)
            {
                curList.Add(item);
            }
        }
        bagequips = null;


        curList.Sort(Comparison);

		// Every pooled row is blanked first, so rows past the new count show nothing.
		mList.ForEach (x => {
			x.SetData(null,false);
		});

		//展示物品
		for (int i = 0; i < curList.Count; i++)
        {
			
			if(i < mList.Count)
			{
				if(SingleInstance<Helpers>.instance.equipNum.Contains(curList[i].ID))
				{
					mList[i].SetData(curList[i],true);
				}else
				{
					mList[i].SetData(curList[i],false);
				}
                mList[i].gameObject.SetActive(true);
            }else
			{
				// Rows beyond the pool are created with NGUITools.AddChild and copy the prefab's
				// local transform, then join mList for later reuse.
				GameObject child =NGUITools.AddChild(mGrid.gameObject,mStartItem.gameObject);  
				child.transform.localPosition = mStartItem.transform.localPosition;     
				child.transform.localRotation = mStartItem.transform.localRotation;
				child.transform.localScale =  mStartItem.transform.localScale;
				child.SetActive(true);
				EquipUpStartItem tmp = child.GetComponent<EquipUpStartItem>();
				if(SingleInstance<Helpers>.instance.equipNum.Contains(curList[i].ID))
				{
					tmp.SetData(curList[i],true);
				}else
				{
					tmp.SetData(curList[i],false);
				}
				mList.Add(tmp);
			}
            
        }

        // 重排
        mGrid.repositionNow = true;

        //第一个装备为默认选中的装备
        if (curList.Count > 0 && mList.Count > 0)
        {
            // The item event goes first so the detail panel fills, then the choose event puts the
            // marker on the first row.
            SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.EquipUpStartItemChange, curList[0]);
            SingleInstance<UIEventManager>.instance.OnEvent<GameObject>(UIEventEnum.EquipUpStartChooseChange, mList[0].gameObject);
        }
        else if (curList.Count == 0)
        {
            // With no eligible items, null is sent to both events, so the detail panel resets and
            // the marker hides.
            SingleInstance<UIEventManager>.instance.OnEvent<Item>(UIEventEnum.EquipUpStartItemChange, null);
            SingleInstance<UIEventManager>.instance.OnEvent<GameObject>(UIEventEnum.EquipUpStartChooseChange, null);
        }
        curList.Clear();
        curList = null;
    }

    void Ref()
    {
        // Repeats ShowEquipList's build but sends no selection events, so the detail panel keeps
        // its current item.
        List<Item> curList = new List<Item>();
        
        EquipMent[] datas = SingleInstance<GameGlobalData>.instance.playerData.m_equips.m_equips;

        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i] != null && datas[i].m_Item != null && !datas[i].m_Item.GetItemType.Equals(ITEM_TYPE.HONOR_ITEM))
            {
                if (datas[i].m_Item.EquipLevel >= 50)
                {
                    if (datas[i].m_Item.Quality.Equals(1) || datas[i].m_Item.Quality.Equals(2))
                    {
                        continue;
                    }
                    curList.Add(datas[i].m_Item);
                }
                
            }
        }
        datas = null;
        //获取包裹里的装备
        List<Item> bagequips = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.EQUIP_ITEM);
        foreach (var item in bagequips)
        {
            if (item.EquipLevel >= 50 && item.Quality > 2)
            {
                curList.Add(item);
            }
        }
        bagequips = null;


        curList.Sort(Comparison);

        mList.ForEach (x => {
            x.SetData(null,false);
        });

        //展示物品
        for (int i = 0; i < curList.Count; i++)
        {
            
            if(i < mList.Count)
            {
                if(SingleInstance<Helpers>.instance.equipNum.Contains(curList[i].ID))
                {
                    mList[i].SetData(curList[i],true);
                }else
                {
                    mList[i].SetData(curList[i],false);
                }
                mList[i].gameObject.SetActive(true);
            }else
            {
                GameObject child =NGUITools.AddChild(mGrid.gameObject,mStartItem.gameObject);  
                child.transform.localPosition = mStartItem.transform.localPosition;     
                child.transform.localRotation = mStartItem.transform.localRotation;
                child.transform.localScale =  mStartItem.transform.localScale;
                child.SetActive(true);
                EquipUpStartItem tmp = child.GetComponent<EquipUpStartItem>();
                if(SingleInstance<Helpers>.instance.equipNum.Contains(curList[i].ID))
                {
                    tmp.SetData(curList[i],true);
                }else
                {
                    tmp.SetData(curList[i],false);
                }
                mList.Add(tmp);
            }
            
        }

        // 重排
        mGrid.repositionNow = true;
        curList.Clear();
        curList = null;
    }

	private int Comparison(Item t0,Item t1) 
	{
		// Items whose id is in equipNum sort before the others. When both are in equipNum, they
		// are ordered by Equipment, then Quality, then ItemID, each descending. Two items outside
		// equipNum compare equal. For example, t0 in equipNum and t1 not gives -1, so t0 comes
		// first.
		int addnortype = 0;
		if(SingleInstance<Helpers>.instance.equipNum.Contains(t1.ID) && !SingleInstance<Helpers>.instance.equipNum.Contains(t0.ID))
		{
			addnortype = 1;
		}else if(!SingleInstance<Helpers>.instance.equipNum.Contains(t1.ID) && SingleInstance<Helpers>.instance.equipNum.Contains(t0.ID))
		{
			addnortype = -1;
		}
		if(SingleInstance<Helpers>.instance.equipNum.Contains(t1.ID) && SingleInstance<Helpers>.instance.equipNum.Contains(t0.ID))
		{
			if (t0.Equipment != t1.Equipment) {
				return t1.Equipment.CompareTo (t0.Equipment);
			}else if (t0.Quality != t1.Quality){
				return t1.Quality.CompareTo (t0.Quality);
			}else if (t0.ItemID != t1.ItemID){
				return t1.ItemID.CompareTo (t0.ItemID);
			}
		}
		return addnortype;
    }

    //恢复默认
    private void Recaver()
    {
        // Clip offset, position and the SpringPanel target are all reset together, so the spring
        // does not pull the panel away from the restored position.
        mGrid.transform.parent.GetComponent<UIPanel>().clipOffset = mOffSet;

        mGrid.transform.parent.transform.localPosition = mPanelSet;

        SpringPanel p = mGrid.transform.parent.GetComponent<SpringPanel>();
        if (p != null)
        {
            p.target = mPanelSet;
        }
        ShowEquipList();

    }

    private void EquipBaptizeChooseChange(GameObject sender)
    {
        // The marker hides for a null sender, a sender without EquipUpStartItem, or an empty row.
        if (sender == null || sender.GetComponent<EquipUpStartItem>() == null || sender.GetComponent<EquipUpStartItem>().m_item == null)
        {
            mChoose.SetActive(false);
            return;
        }
        mChoose.SetActive(true);
        mChoose.transform.parent = sender.transform;
        mChoose.transform.localPosition = new Vector3(0, 0, 0);
    }
}
