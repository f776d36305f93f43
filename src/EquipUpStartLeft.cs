/*
 * Fills the equipment star-upgrade detail panel for one item and sends the star-upgrade request
 * when the button is pressed. The panel shows the item's icon, name, lock and stars, the material
 * and coin costs, and its attributes before and after the upgrade. It listens on the UI event
 * manager: an item-change event fills the panel through SetDataforItem, the reset event clears it
 * through Recaver, and the refresh event fills the current item again and plays the effect on its
 * newest star. SetDataforItem calls Recaver first, so each fill starts from a blank panel and an
 * empty material list. The fill also records whether the shown materials suffice (materialhas,
 * materialhasindex) and the coin cost (m_NeedCoin), and UpStartCallBack acts on these values from
 * the last fill.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoNetWorkMessage;
using SingleInstance;

public class EquipUpStartLeft : MonoBehaviour 
{
	/// <summary>
	/// Sprite names for a lit and a dark star; ActionStart and Recaver switch each entry of
	/// m_StartList between them.
	/// </summary>
	private const string Start_Bor = "1icon_dengjixing";
	private const string Start_Blak = "1icon_dengjixinghei";
	
    [SerializeField]
    private UISprite m_Icon;                          //图标
	
    [SerializeField]
    private UILabel m_Level;                          //等级名字  -- 其实是隐藏着的
	
    [SerializeField]
    private UILabel m_LevelValue;                     //等级值
	
    [SerializeField]
    private UISprite m_Qua;                           //品质

    [SerializeField]
    private UILabel m_EquipName;                      //装备名字

    [SerializeField]
    private UILabel m_Stranglevel;

    [SerializeField]            
    private GameObject m_Lock;                    	  //锁

    [SerializeField]
    private GameObject m_UpStartButton;                //升级星级按钮

    [SerializeField]
    private GameObject m_label;

    [SerializeField]
    private List<UISprite> m_StartList;       //星级集合
		
    [SerializeField]
    private List<UILabel> m_OldAttribute;         	  //升级之前属性

    [SerializeField]
    private List<UILabel> m_NewAttribute;         	  //升级之后属性
	
    [SerializeField]
	protected List<UISprite> mMaterial;
	
    [SerializeField]
	protected List<UILabel> mMaterialNum;

    [SerializeField]
	private UISprite m_MoneyType;
	
    [SerializeField]
    private UILabel m_MoneyNum;

    [SerializeField]
    GameObject m_Effect;

    //装备
    private Item currentItem;
    /// <summary>
    /// Built from the star config's cost entries, one Item per entry. Its order matches the
    /// material slots, and MareCallBack maps a slot's 1-based name suffix to it.
    /// </summary>
    List<Item> MaterialItem = null;         //材料
	
    //判断材料值否足够
	private bool materialhas = false;
	/// <summary>
	/// materialhas is true only when each shown material slot has at least the required count.
	/// materialhasindex is the first slot found short, and the shortage hint names that material.
	/// </summary>
	private int materialhasindex = 0;
	
	/// <summary>
	/// The coin cost read from the star config. It counts as unaffordable only when it exceeds both
	/// bind coin and coin.
	/// </summary>
	private int m_NeedCoin = 0;

    private bool b_action;
	
    void Awake()
    {
    }
    // Use this for initialization
    void Start ()
    {
        // These handlers are removed in OnDestroy using the same delegates.
        SingleInstance<UIEventManager>.instance.AddEvent<Item>(UIEventEnum.EquipUpStartItemChange,SetDataforItem);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.EquipUpStartRecaver,Recaver);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.EquipUpStartRef, Ref);

        //升星需要的材料增加装备详细界面
        foreach (var item in mMaterial)
        {
            // Clicking a material slot opens an item tip for that material through MareCallBack.
            UIEventListener.Get(item.gameObject).onClick += MareCallBack;
        }
        //
        MaterialItem = new List<Item>();
        // The list must exist before this call, because Recaver clears it.
        Recaver();
    }
	//销毁
	void OnDestroy()
	{
        SingleInstance<UIEventManager>.instance.RemoveEvent<Item>(UIEventEnum.EquipUpStartItemChange, SetDataforItem);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.EquipUpStartRecaver, Recaver);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.EquipUpStartRef, Ref);
        //升星需要的材料增加装备详细界面
        foreach (var item in mMaterial)
        {
            UIEventListener.Get(item.gameObject).onClick -= MareCallBack;
        }
	}
    //回复默认
    private void Recaver()
    {
        // Returns the panel to its empty state: no current item, all stars dark, the effect
        // hidden, material slots hidden and all labels blank. Each attribute label has a child
        // named "value" that holds the number, and that child is cleared along with the name.
        currentItem = null;

        m_Icon.spriteName = string.Empty;
        m_Level.gameObject.SetActive(false);
        m_Qua.spriteName = string.Empty;
        m_Stranglevel.text = string.Empty;

        m_EquipName.text = string.Empty;

        m_Lock.gameObject.SetActive(false);
        m_Effect.SetActive(false);

        // The upgrade button is shown and m_label is hidden by default. SetDataforItem swaps them
        // when the config has no next step.
        m_UpStartButton.SetActive(true);
        m_label.SetActive(false);
        foreach (var item in m_StartList)
        {
            item.spriteName = Start_Blak;
        }

        foreach (var item in mMaterial)
        {
            item.spriteName = string.Empty;
			// Each slot is hidden through its parent object, and SetDataforItem shows only the
			// slots it fills.
			item.transform.parent.gameObject.SetActive (false);
        }
        foreach (var item in mMaterialNum)
        {
            item.text = string.Empty;
        }

        foreach (var item in m_OldAttribute)
        {
            item.text = string.Empty;
            item.transform.FindChild("value").GetComponent<UILabel>().text = string.Empty;
        }
        foreach (var item in m_NewAttribute)
        {
            item.text = string.Empty;
            item.transform.FindChild("value").GetComponent<UILabel>().text = string.Empty;
        }
		m_MoneyNum.text = string.Empty;
        MaterialItem.Clear();
    }
    /// <summary>
    /// Resets the panel, then shows the item's basic info and stars. It then reads the star config
    /// by EquipStartID for the next step, materials and coin, and finally fills the attribute
    /// lists. A null item leaves the panel in its reset state.
    /// </summary>
    void SetDataforItem(Item _item)
    {
        Recaver();
        if (_item == null)
        {
            return;
        }
        currentItem = _item;
        // The localized format string receives EquipQuality and EquipStart as its two arguments,
        // and the result is appended to the name.
        m_EquipName.text = _item.Name + string.Format(SingleInstance<Helpers>.instance.GetLanguageString(950159), _item.EquipQuality, _item.EquipStart);
        m_Icon.spriteName = _item.Icon;
        // The lock is shown for any nonzero Bind value.
        m_Lock.gameObject.SetActive((_item.Bind == 0) ? false : true);
        m_Level.gameObject.SetActive(true);
        m_LevelValue.text = _item.EquipLevel.ToString();
        m_Qua.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(_item.Quality);
        // StrongLevel is a string, and the value "0" is shown as blank.
        m_Stranglevel.text = (!_item.StrongLevel.Equals("0")) ? _item.StrongLevel : string.Empty;

        // Lights stars 1 to EquipStart without playing the effect.
        ActionStart(false);

        Equip_starDef def = SingleInstance<Equip_starDefManager>.instance.GetDataByID(_item.EquipStartID);
        if (def != null)
        {
            // A next id of 0 hides the upgrade button and shows m_label instead. The costs below
            // are still shown.
            if (def.m_next_id.Equals(0))
            {
                m_UpStartButton.SetActive(false);
                m_label.SetActive(true);
            }

            // Each decoded entry is split on ',' and its first two ints go to the Item
            // constructor. An empty or too-short entry logs an error and returns, leaving the coin
            // and attribute parts unfilled and materialhas at its previous value.
            string[] items = SingleInstance<Helpers>.instance.NormalDecode(def.m_cost_item);
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].Equals(string.Empty))
                {
                    Debug.LogError("升星需要道具配置出错:" + items[i]);
                    return;
                }
                int[] ids = SingleInstance<Helpers>.instance.NormalDecodeToInt(items[i], ',');
                if (ids.Length <= 1)
                {
                    Debug.LogError("升星需要道具配置出错:" + ids);
                    return;
                }
                MaterialItem.Add(new Item(ids[0], ids[1]));
            }
            // Starts as true, and the first short slot sets it to false and records that slot's
            // index.
            materialhas = true;
			for(int i = 0;i< MaterialItem.Count;++i)
			{
				// Only the first three entries get a slot, and only those are counted toward
				// materialhas.
				if ( i < 3)
				{
					mMaterial[i].transform.parent.gameObject.SetActive(true);
					mMaterial[i].spriteName = MaterialItem[i].Icon;
					int num = Helpers.playerData.m_items.GetPackageIDItemNum (MaterialItem [i].ItemID);
					// The label reads as required/owned. For example, "3/1" turns red and clears
					// materialhas, while "3/5" turns green.
					mMaterialNum[i].text = MaterialItem[i].number + "/" + num;
					if(MaterialItem[i].number > num)
					{
						mMaterialNum[i].color = Color.red;
						if (materialhas) {
							materialhas = false;
							materialhasindex = i;
						}
					}
					else
					{
						mMaterialNum[i].color = Color.green;
					}
				}
			}
			

            m_NeedCoin = def.m_coin;
            m_MoneyNum.text = m_NeedCoin.ToString();
          
            // The amount turns red only if it exceeds both balances. For example, a cost of 500
            // with bind coin 300 and coin 600 stays green.
            if (m_NeedCoin > SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin && m_NeedCoin > SingleInstance<GameGlobalData>.instance.playerData.m_coin)
            {
                m_MoneyNum.color = Color.red;
            }
            else
            {
                m_MoneyNum.color = Color.green;
            }

        }
        else
        {
            Debug.LogError("升星配置出错:" + _item.ItemID + ",equipStartID:" + _item.EquipStartID);
        }

		List<string> oldlist = new List<string>();
		List<string> newlist = new List<string>();

		// Each entry is "name:value". The name goes to the label and the value to its "value"
		// child. A list is shown only when it is non-empty and fits the available labels;
		// otherwise those labels stay blank.
		currentItem.GetEquipStartAttribute(ref oldlist,ref newlist);

		if (oldlist.Count > 0 && oldlist.Count <= m_OldAttribute.Count)
		{
			for (int i = 0; i < oldlist.Count; i++) 
			{
				UILabel lable = m_OldAttribute [i];              
				string[] kv = oldlist [i].Split (':');
				lable.text = kv [0];
				lable.transform.FindChild ("value").GetComponent<UILabel> ().text = kv [1];
			}
		}


		if(newlist.Count > 0 && newlist.Count <= m_NewAttribute.Count)
		{
			for(int i =0 ;i< newlist.Count;i++)
			{
				UILabel lable = m_NewAttribute[i];
				string[] kv = newlist[i].Split(':');
				lable.text = kv[0];
				lable.transform.FindChild("value").GetComponent<UILabel>().text = kv[1];
			}

		}
    }
	
    // star materail call back
	void MareCallBack(GameObject sender)
	{
        if (MaterialItem.Count <= 0)
        {
            return;
        }
		// The slot's parent name is split on '_'. A name ending "_2" gives index 2, which opens
		// the tip for MaterialItem[1]. A name without '_' or with a non-numeric suffix shows
		// nothing.
		string[] str = sender.transform.parent.gameObject.name.Split('_');
		int index = 0;
		if (int.TryParse(str [1], out index)) {
			if(MaterialItem.Count >= index)
			{
				SingleInstance<UIManager>.instance.OpenUI<UIGoodsTips>(PanelShowStyle.Nomal).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER,MaterialItem[index - 1],false);
			}
		}
	}
	void Ref()
	{
		// Refreshes after an upgrade. SetDataforItem first lights the stars, then
		// ActionStart(true) moves the effect onto the newest star.
		if(currentItem != null)
		{
			SetDataforItem(currentItem);
			ActionStart(true);
		}
	}
    //星级动画
    void ActionStart(bool isUp)
    {
        // With isUp set, star 0 darkens every star. Otherwise the effect is reparented to star
        // EquipStart, at list index EquipStart-1; for example, EquipStart 3 uses m_StartList[2].
        // Without isUp, stars at positions up to EquipStart are lit; for example, EquipStart 2
        // with five stars lights the first two.
        if (isUp)
        {
            if (currentItem.EquipStart == 0)
            {
                foreach (var item in m_StartList)
                {
                    item.spriteName = Start_Blak;
                }
                b_action = false;
            }
            else
            {
                int index = currentItem.EquipStart;
                int i = index - 1;
                m_Effect.transform.parent = m_StartList[i].transform;
                m_Effect.transform.localPosition = Vector3.zero;
                m_Effect.SetActive(true);
                m_StartList[i].spriteName = Start_Bor;
                b_action = false;
            }

        }
        else
        {
            int i = 1;
            foreach (var item in m_StartList)
            {
                item.spriteName = Start_Blak;
                if (i <= currentItem.EquipStart)
                {
                    item.spriteName = Start_Bor;
                }
                i++;
            }
            b_action = false;

        }
        
    }
    /// <summary>
    /// 升星按钮
    /// </summary>
    public void UpStartCallBack()
    {
        // The checks run in order: materials first, then coin, then bound materials, and only then
        // is the request sent.
        if (currentItem == null)
        {
            return;
        }
        if (materialhas)
        {
            // Uses the same rule as the red coin label: the cost must exceed both bind coin and
            // coin.
            if (m_NeedCoin > SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin && m_NeedCoin > SingleInstance<GameGlobalData>.instance.playerData.m_coin)
            {
                //金币不足
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(
                    HintType.CommonAndCancel,
                    string.Format(SingleInstance<Helpers>.instance.GetLanguageString(70811),SingleInstance<Helpers>.instance.GetLanguageString(950043)),
                    SingleInstance<LanguageManager>.instance.GetValueById(70002),
                    delegate ()
                    {
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    },
                    SingleInstance<LanguageManager>.instance.GetValueById(901091),
                    delegate()
                    {
                        //前往
                        SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

                        // UIGetPath reads m_itemId when it opens, so the id is set before the
                        // panel is opened.
                        UIGetPath.m_itemId = 80000004;	//绑定的id
                        SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);

                    });
                return;
            }
            else
            {
                // isBind turns true at the first material whose unbound count is below the need
                // while bound plus unbound covers it. For example, need 5, unbound 2, bound 4
                // gives true.
                bool isBind = false;
                for (int i = 0; i < MaterialItem.Count; i++)
                {
                    Item item = MaterialItem[i];
                    int bindnum = Helpers.playerData.m_items.GetPackageIDItemNum(item.ItemID, 1);
                    int unbindnum = Helpers.playerData.m_items.GetPackageIDItemNum(item.ItemID, 0);
                    if (unbindnum < item.number)
                    {
                        if (bindnum >= item.number || (bindnum + unbindnum) >= item.number)
                        {
                            isBind = true;
                            break;
                        }
                    }
                }
                //若消耗材料中有绑定的，则需提示是否消耗绑定
                if (isBind)
                {
                    // The confirmation appears only for an unbound item (Bind 0). A bound item
                    // skips it and sends directly with bind set to 1.
                    if (currentItem.Bind.Equals(0))
                    {
                        SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(
                            HintType.CommonAndCancel,
                            SingleInstance<Helpers>.instance.GetLanguageString(950160),
                            SingleInstance<Helpers>.instance.GetLanguageString(70002),
                            delegate ()
                            {
                                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            },
                            SingleInstance<Helpers>.instance.GetLanguageString(70001),
                            delegate ()
                            {
                                // The request carries the equipment id, pos 2 if the id is in
                                // equipNum and 1 otherwise, and the bind flag, which is always 1
                                // inside this confirm path.
                                c2gs_equip_star star = new c2gs_equip_star();
                                star.equip_id = currentItem.ID;
                                if (SingleInstance<Helpers>.instance.equipNum.Contains(currentItem.ID))
                                {
                                    star.pos = 2;
                                }
                                else
                                {
                                    star.pos = 1;
                                }
                                star.bind = (isBind) ? 1 : 0;
                                SingleInstance<MapServer>.instance.Send(star, GameCode.cmd_c2gs_equip_star);
                                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                            });
                        b_action = true;
                        return;
                    }
                }
                // The direct send path builds the same request without a dialog.
                c2gs_equip_star star1 = new c2gs_equip_star();
                star1.equip_id = currentItem.ID;
                if (SingleInstance<Helpers>.instance.equipNum.Contains(currentItem.ID))
                {
                    star1.pos = 2;
                }
                else
                {
                    star1.pos = 1;
                }
                star1.bind = (isBind) ? 1 : 0;
                SingleInstance<MapServer>.instance.Send(star1, GameCode.cmd_c2gs_equip_star);
            }
            b_action = true;
        }
        else
        {
            // Shortage path: the hint names the first short material, and its go button opens
            // UIGetPath for that material's id. A NewMessage event is posted as well.
            string tips = string.Empty;
            tips = string.Format(SingleInstance<Helpers>.instance.GetLanguageString(70811), MaterialItem[materialhasindex].Name);
			SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(
                HintType.CommonAndCancel,
				tips,
				SingleInstance<LanguageManager>.instance.GetValueById(70002),
                delegate()
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                },
                SingleInstance<LanguageManager>.instance.GetValueById(901091),
                delegate()
                {
                    //前往
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

                    UIGetPath.m_itemId = MaterialItem[materialhasindex].ItemID;

                    SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);

                });

            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950044));
        }
    }
}
