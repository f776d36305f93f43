/*
 * One inventory grid slot showing an Item's icon, stack count, quality frame, bind flag,
 * strengthen level, career-mismatch mask and a comparison mark against the player's worn gear.
 * SetData fills the slot and gives the icon a click collider. RemoveData clears the slot and
 * destroys that collider. A click on the icon is routed by Helpers.instance.CURRENT_PACKAGELEFT to
 * tips, chat, auction, warehouse or turn-in handling, and drags and presses are rebroadcast as UI
 * events. A locked slot answers clicks on its root with an offer to open more bag space.
 */
using SingleInstance;
using UnityEngine;

public class characterEquipItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_back;
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UISprite m_cat;
    [SerializeField]
    private UILabel m_num;
    [SerializeField]
    private UISprite m_qua;
    [SerializeField]
    private UISprite m_mark;
    [SerializeField]
    private UILabel m_markLab;
    [SerializeField]
    private GameObject m_bind;
    /// <summary>
    /// Optional: every use checks it for null first.
    /// </summary>
    [SerializeField]
    private GameObject m_differMask;    //职业差异
    bool b_lock = true;

    private BoxCollider m_box;

    /// <summary>
    /// Null while the slot is empty; the click handlers read it.
    /// </summary>
    public Item m_CurrentItem;
    private static System.Action alu;

    void Awake()
    {
        m_num.text = string.Empty;
    }

    void Start()
    {
        // Drag and press on the slot root are forwarded just like those on the icon, so empty
        // slots still report them.
        UIEventListener.Get(gameObject).onDrag += ItemDragCallBackHandler;
        UIEventListener.Get(gameObject).onPress += ItemPressCallBackHandler;
    }
    void OnDestroy()
    {
        UIEventListener.Get(gameObject).onDrag -= ItemDragCallBackHandler;
        UIEventListener.Get(gameObject).onPress -= ItemPressCallBackHandler;
    }

    /// <summary>
    /// Locking shows the lock sprite and subscribes UnLock to clicks on the slot root. Unlocking
    /// blanks the icon and unsubscribes.
    /// </summary>
    public void Lock(bool _lock)
    {
        b_lock = _lock;
        if (_lock)
        {
            m_icon.spriteName = "fra_gezisuo";
            m_icon.MakePixelPerfect();
        }
        else
        {
            m_icon.spriteName = string.Empty;
        }
        if (b_lock)
        {
            UIEventListener.Get(gameObject).onClick += UnLock;
        }
        else
        {
            UIEventListener.Get(gameObject).onClick -= UnLock;
        }
    }

    public void SetData(Item item)
    {
        m_CurrentItem = item;
        m_icon.spriteName = m_CurrentItem.Icon;
        m_icon.MakePixelPerfect();
        m_markLab.text = string.Empty;
        // The mark starts hidden, and only SetEquipMark turns it back on, so non-equipment items
        // show none.
        m_mark.gameObject.SetActive(false);

        if (item.GetItemType == ITEM_TYPE.EQUIP_ITEM)
        {
            SetEquipMark(item);
        }

        DifferCareerItem(item);
        SetNum((int)m_CurrentItem.number);
        SetQuality(m_CurrentItem.Quality);
        // A Bind value of 1 shows the bound marker; any other value hides it.
        if (item.Bind.Equals(1))
        {
            m_bind.SetActive(true);
        }
        else
        {
            m_bind.SetActive(false);
        }
        RegisterEvent();
        m_icon.autoResizeBoxCollider = true;
    }

    public void RemoveData()
    {
        m_icon.spriteName = string.Empty;
        m_num.text = string.Empty;
        m_qua.gameObject.SetActive(false);
        m_mark.gameObject.SetActive(false);
        m_markLab.text = string.Empty;
        m_bind.SetActive(false);
        if (m_differMask != null) m_differMask.SetActive(false);

        m_CurrentItem = null;

        // Destroys the icon collider so the next SetData registers the listeners again.
        RemoveEvent();
    }

    private void SetEquipMark(Item item)
    {
        m_markLab.text = string.Empty;
        // StrongLevel is a string, and int.Parse throws if it is not a whole number. The +N label
        // shows only above zero; for example, "3" gives +3.
        if (int.Parse(item.StrongLevel) > 0)
        {
            m_markLab.text = "+" + item.StrongLevel;
        }
        // UseCareer 0 counts as usable by every career. For any other mismatched career, the mark
        // stays hidden.
        if (item.UseCareer == GameGlobalData.instance.playerData.m_info.m_career
            || item.UseCareer == 0)
        {
            // The default mark is icon_sheng. The comparison below may switch it to icon_jiang or
            // clear it.
            m_mark.spriteName = "icon_sheng";
            EquipMent[] eqs = GameGlobalData.instance.playerData.m_equips.m_equips;
            Item mitem = GameGlobalData.instance.playerData.m_equips.GetEquipMentItem(item.Equipment);
            switch (item.Equipment)
            {
                // Equipment 8 is compared with two worn items, eqs[3] and eqs[8], and Equipment 9
                // with eqs[4] and eqs[7]. If either slot is empty, the default mark stays.
                case 8:
                    if (eqs[3].m_Item == null || eqs[8].m_Item == null)
                    {

                    }
                    else
                    {
                        // The weaker of the two worn items is the yardstick. With eqs[3] at 500
                        // and eqs[8] at 300, an item of 250 gets icon_jiang while one of 400 keeps
                        // icon_sheng. Fighting equal to eqs[3] clears the sprite.
                        if (eqs[3].m_Item.Fighting > eqs[8].m_Item.Fighting 
                            && item.Fighting - eqs[8].m_Item.Fighting < 0)
                        {
                            m_mark.spriteName = "icon_jiang";
                        }
                        else if (eqs[3].m_Item.Fighting <= eqs[8].m_Item.Fighting
                            && item.Fighting - eqs[3].m_Item.Fighting < 0)
                        {
                            m_mark.spriteName = "icon_jiang";
                        }
                        else if (item.Fighting - eqs[3].m_Item.Fighting == 0)
                        {
                            m_mark.spriteName = string.Empty;
                        }
                    }
                    break;

                case 9:
                    if (eqs[4].m_Item == null || eqs[7].m_Item == null)
                    {

                    }
                    else
                    {
                        if (eqs[4].m_Item.Fighting > eqs[7].m_Item.Fighting 
                            && item.Fighting - eqs[7].m_Item.Fighting < 0)
                        {
                            m_mark.spriteName = "icon_jiang";
                        }
                        else if (eqs[4].m_Item.Fighting <= eqs[7].m_Item.Fighting
                            && item.Fighting - eqs[4].m_Item.Fighting < 0)
                        {
                            m_mark.spriteName = "icon_jiang";
                        }
                        else if (item.Fighting - eqs[4].m_Item.Fighting == 0)
                        {
                            m_mark.spriteName = string.Empty;
                        }
                    }
                    break;
                default:
                    // Other slots compare against the single worn item for item.Equipment; with
                    // nothing worn, the default mark stays.
                    if (mitem!=null && item.Fighting - mitem.Fighting < 0)
                    {
                        m_mark.spriteName = "icon_jiang";
                    }
                    else if (mitem != null && item.Fighting - mitem.Fighting == 0)
                    {
                        m_mark.spriteName = string.Empty;
                    }
                    break;
            }

            m_mark.gameObject.SetActive(true);
        }
    }

    //职业差异
    private void DifferCareerItem(Item item)
    {
        if (m_differMask == null) return;
        // The mask covers items made for another career; UseCareer 0 never shows it.
        if (item.UseCareer != GameGlobalData.instance.playerData.m_info.m_career
            && item.UseCareer != 0)
        {
            m_differMask.SetActive(true);
        }
        else m_differMask.SetActive(false);
    }

    private void SetNum(int number)
    {
        // A count of 1 or less shows no number; for example, 5 shows "5".
        if (number > 1)
        {
            m_num.text = number.ToString();
        }
        else
        {
            m_num.text = string.Empty;
        }
    }

    /// <summary>
    /// 1 白
    ///2绿
    ///3蓝
    ///4紫
    ///5橙
    ///6红
    ///7粉
    ///8金
    /// </summary>
    /// <param name="quality"></param>
    private void SetQuality(int quality)
    {
        // The frame is switched on for every filled slot, and UnLock reads its active state to
        // tell a filled slot from a locked one.
        m_qua.gameObject.SetActive(true);
        m_qua.spriteName = Helpers.instance.GetQualityIconName(quality);
    }

    private void RegisterEvent()
    {
        // Unity's null check is also true after RemoveData destroys the collider. Listeners are
        // therefore added again after a clear, but not on repeated SetData calls.
        if (m_box == null)
        {
            m_box = m_icon.gameObject.AddComponent<BoxCollider>();

            m_box.size = new Vector3(100, 100, 0);
            m_box.center = Vector3.zero;

            UIEventListener.Get(m_icon.gameObject).onClick += ItemCallBackHandler;
            UIEventListener.Get(m_icon.gameObject).onDrag += ItemDragCallBackHandler;
            UIEventListener.Get(m_icon.gameObject).onPress += ItemPressCallBackHandler;
        }
    }

    private void RemoveEvent()
    {
        DestroyImmediate(m_box);
        UIEventListener.Get(m_icon.gameObject).onClick -= ItemCallBackHandler;
        UIEventListener.Get(m_icon.gameObject).onDrag -= ItemDragCallBackHandler;
        UIEventListener.Get(m_icon.gameObject).onPress -= ItemPressCallBackHandler;
        if (!b_lock) UIEventListener.Get(gameObject).onClick -= UnLock;
    }

    private void ItemCallBackHandler(GameObject sender)
    {
        // The action depends on the stored mode; modes not listed do nothing.
        switch (Helpers.instance.CURRENT_PACKAGELEFT)
        {
            case PackageLeftMenu.Menu_Character:
                if (m_CurrentItem != null)
                    (UIManager.instance.OpenUI<UIGoodsTips>()).ShowGoodsTips(ShowGoodTipsType.SHOW_PACKAGE, m_CurrentItem);
                break;
            // Chat mode posts the item into chat and closes the package in one click.
            case PackageLeftMenu.Menu_Chat:
                UIEventManager.instance.OnEvent<Item>(UIEventEnum.Social_Chat_Insert, m_CurrentItem);
                UIManager.instance.CloseUI<UIPackage>();
                break;
            case PackageLeftMenu.Menu_Auction:
                // Bound items (Bind 1) are refused with a message before any tips open.
                if (m_CurrentItem.Bind == 1)
                {
                    UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(70113)); //摆摊物品为绑定物品---
                    return;
                }
                (UIManager.instance.OpenUI<UIGoodsTips>()).ShowGoodsTips(ShowGoodTipsType.SHOW_OTHER, m_CurrentItem);

                UIEventManager.instance.OnEvent(UIEventEnum.Auction_ConsignmentItemChange, m_CurrentItem);
                break;
            case PackageLeftMenu.Menu_WHouse:
                if (m_CurrentItem != null)
                {
                    // The warehouse is full when its item count equals CurBoxNum. Otherwise the
                    // server is asked to move the item from bag position PackagePos.
                    if (Helpers.playerData.m_items.CurBoxNum - Helpers.playerData.m_items.WarehouseItems.Count == 0)
                    {
                        UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70382)); //仓库空间不足---
                    }
                    else
                    {
                        ProtoNetWorkMessage.c2gs_bag_to_warehouse c = new ProtoNetWorkMessage.c2gs_bag_to_warehouse();
                        c.index = m_CurrentItem.PackagePos;
                        MapServer.instance.Send(c, ProtoNetWorkMessage.GameCode.cmd_c2gs_bag_to_warehouse);
                    }
                }
                break;
            case PackageLeftMenu.Menu_TurnItemIn:
                UITaskBroadcastEvent.instance.OnEvent<Item> (TaskBroadcast.TurnItemInSelect, m_CurrentItem);
                break;
            default:
                break;
        }
    }

    private void ItemDragCallBackHandler(GameObject sender, Vector2 v)
    {
        // Drag and press are rebroadcast unchanged, together with the sender object.
        UIEventManager.instance.OnEvent<GameObject, Vector2>(UIEventEnum.MainPlayerItemDrag, sender, v);
    }

    private void ItemPressCallBackHandler(GameObject sender, bool b)
    {
        UIEventManager.instance.OnEvent<GameObject, bool>(UIEventEnum.MainPlayerItemPress, sender, b);
    }

    private void UnLock(GameObject go)
    {
        // A filled slot (quality frame active) or a slot with a blank icon ignores the click. Only
        // a slot with no visible frame and a non-empty icon, such as the lock sprite set by
        // Lock(true), goes on.
        if ((m_qua != null && m_qua.gameObject.activeInHierarchy)
            || (m_icon != null && m_icon.spriteName == string.Empty))
        {
            return;
        }
        string tempMsg = LanguageManager.instance.GetValueById(902301);
        // At or above Helpers.MAX_PACKAGE grids, the player only gets a message.
        if (GameGlobalData.instance.playerData.m_items.CurGridNum >= Helpers.MAX_PACKAGE)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(800017)); //背包已达最大扩容数---
            return;
        }
        //第几次打开背包
        int bagnum = GameGlobalData.instance.playerData.m_items.CurGridNum - 50;
        // bagnum counts grids beyond 50, and each block of five selects one price and level entry.
        // For example, 60 grids gives bagnum 10 and index 2 in openBagGold and openBagLv.
        UICommonHint hintPanel = UIManager.instance.OpenUI<UICommonHint>();
        hintPanel.SetHint(HintType.inputPwd,
            string.Format(tempMsg, Helpers.instance.openBagGold[bagnum / 5], Helpers.instance.openBagLv[bagnum / 5]),
            UIHelper.GetCancalWord(),
            delegate()
			{
                UIManager.instance.CloseUI<UICommonHint>();
			},
            UIHelper.GetOkWord(),
                delegate()
			{
                UIManager.instance.CloseUI<UICommonHint>();
				// The no-gold notice shows only when the player is both below the level and short
				// of gold; in every other case the open-bag request is sent.
				if(GameGlobalData.instance.playerData.m_info.m_level<Helpers.instance.openBagLv[bagnum / 5]
                    && GameGlobalData.instance.playerData.m_gold < Helpers.instance.openBagGold[bagnum / 5])
				{
                    UIHelper.ShowNoGold();
					return;
			    }

				ProtoNetWorkMessage.c2gs_open_bag c = new ProtoNetWorkMessage.c2gs_open_bag();
				MapServer.instance.Send(c, ProtoNetWorkMessage.GameCode.cmd_c2gs_open_bag);
			});
    }
}
