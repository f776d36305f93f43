/*
 * Represents one warehouse grid slot. SetData paints the icon, count, quality and bind flag, then
 * lazily adds a BoxCollider and click, drag and press listeners to the icon; RemoveData clears the
 * visuals and tears these down. Clicking a filled slot asks the server to move the item to the
 * bag, provided the bag has a free slot. Drag and press on both the root and the icon are
 * rebroadcast as WHouseItemDrag and WHouseItemPress events, so the parent panel can handle them.
 * The class also holds an equipment-comparison marker routine and a bag-unlock prompt that checks
 * level and gold.
 */
using UnityEngine;
using SingleInstance;

public class characterWHouseItem : MonoBehaviour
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
    private UISprite m_mark; //可装备标志
    [SerializeField]
    private UILabel m_markLab;//强化等级+几
    [SerializeField]
    private GameObject m_bind;//绑定

    /// <summary>
    /// Created in RegisterEvent and destroyed in RemoveEvent; its null state records whether the
    /// icon listeners are attached.
    /// </summary>
    private BoxCollider m_box;

    public Item m_CurrentItem;
    private bool b_lock = true;

    private void Awake()
    {
        m_num.text = string.Empty;
    }

    private void Start()
    {
        // These root-object listeners live for the component's lifetime, while the icon listeners
        // follow SetData and RemoveData.
        UIEventListener.Get(gameObject).onDrag += ItemDragCallBackHandler;
        UIEventListener.Get(gameObject).onPress += ItemPressCallBackHandler;
    }

    private void OnDestroy()
    {
        UIEventListener.Get(gameObject).onDrag -= ItemDragCallBackHandler;
        UIEventListener.Get(gameObject).onPress -= ItemPressCallBackHandler;
    }

    /// <summary>
    /// Passing true shows the lock sprite on the icon, and false clears the icon sprite.
    /// </summary>
    public void Lock(bool _lock)
    {
        b_lock = _lock;
        if (_lock)
        {
            m_icon.spriteName = "fra_gezisuo";
            return;
        }
        m_icon.spriteName = string.Empty;
    }


    /// <summary>
    /// Each call resets the mark and mark label before repainting. Repeated calls do not stack
    /// listeners because RegisterEvent checks m_box first.
    /// </summary>
    public void SetData(Item item)
    {
        m_CurrentItem = item;
        m_icon.spriteName = m_CurrentItem.Icon;
        m_icon.MakePixelPerfect();
        m_markLab.text = string.Empty;
        m_mark.gameObject.SetActive(false);

        SetNum(m_CurrentItem.number);
        SetQuality(m_CurrentItem.Quality);

        // Only a Bind value of 1 shows the bind marker; any other value hides it.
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
        m_mark.gameObject.SetActive(false); ;
        m_markLab.text = string.Empty;
        m_bind.SetActive(false);
        m_CurrentItem = null;
        // The collider is destroyed here, so m_box compares equal to null under Unity's equality
        // and the next SetData attaches fresh listeners.
        RemoveEvent();
    }

    /// <summary>
    /// StrongLevel is a string and goes through int.Parse, so a non-numeric value throws. The mark
    /// appears only for the player's career or career 0. It defaults to icon_sheng, switches to
    /// icon_jiang when the item is weaker than the comparison, and is blank when equal.
    /// </summary>
    private void SetEquipMark(Item item)
    {
        m_markLab.text = string.Empty;
        if (int.Parse(item.StrongLevel) > 0)
        {
            m_markLab.text = "+" + item.StrongLevel;
        }

        if (item.UseCareer == GameGlobalData.instance.playerData.m_info.m_career || item.UseCareer == 0)
        {
            m_mark.spriteName = "icon_sheng";
            EquipMent[] equips = GameGlobalData.instance.playerData.m_equips.m_equips;

            Item oldItem = GameGlobalData.instance.playerData.m_equips.GetEquipMentItem(item.Equipment);
            // Types 8 and 9 compare against the weaker of two equipped slots (3 and 8, or 4 and
            // 7). For example, with slot 3 at 500, slot 8 at 300 and an item at 250, 250 minus 300
            // is below zero, giving icon_jiang. If either slot is empty, icon_sheng stays.
            switch (item.Equipment)
            {
                case 8:
                    if (equips[3].m_Item == null || equips[8].m_Item == null) { }
                    else
                    {
                        if (equips[3].m_Item.Fighting > equips[8].m_Item.Fighting && item.Fighting - equips[8].m_Item.Fighting < 0)
                        {
                            m_mark.spriteName = "icon_jiang";
                        }
                        else if (equips[3].m_Item.Fighting <= equips[8].m_Item.Fighting && item.Fighting - equips[3].m_Item.Fighting < 0)
                        {
                            m_mark.spriteName = "icon_jiang";
                        }
                        else if (item.Fighting - equips[3].m_Item.Fighting == 0)
                        {
                            m_mark.spriteName = string.Empty;
                        }
                    }
                    break;
                case 9:
                    if (equips[4].m_Item == null || equips[7].m_Item == null) { }
                    else
                    {
                        if (equips[4].m_Item.Fighting > equips[7].m_Item.Fighting && item.Fighting - equips[7].m_Item.Fighting < 0)
                        {
                            m_mark.spriteName = "icon_jiang";
                        }
                        else if (equips[4].m_Item.Fighting <= equips[7].m_Item.Fighting && item.Fighting - equips[4].m_Item.Fighting < 0)
                        {
                            m_mark.spriteName = "icon_jiang";
                        }
                        else if (item.Fighting - equips[4].m_Item.Fighting == 0)
                        {
                            m_mark.spriteName = string.Empty;
                        }
                    }
                    break;
                default:
                    // With no item equipped in the matching slot, oldItem is null and icon_sheng
                    // stays.
                    if (oldItem != null && item.Fighting - oldItem.Fighting < 0)
                    {
                        m_mark.spriteName = "icon_jiang";
                    }
                    else if (oldItem != null && item.Fighting - oldItem.Fighting == 0)
                    {
                        m_mark.spriteName = string.Empty;
                    }
                    break;
            }
            m_mark.gameObject.SetActive(true);
        }

    }

    private void SetNum(int number)
    {
        // A stack of 0 or 1 shows no number.
        if (number > 1)
        {
            m_num.text = number.ToString();
        }
        else
        {
            m_num.text = string.Empty;
        }
    }

    private void SetQuality(int quality)
    {
        m_qua.gameObject.SetActive(true);
        m_qua.spriteName = Helpers.instance.GetQualityIconName(quality);
    }

    private void RegisterEvent()
    {

        if (m_box == null)
        {
            // The collider is 100 by 100 and centred, so the icon is clickable whatever its sprite
            // size.
            m_box = m_icon.gameObject.AddComponent<BoxCollider>();
            m_box.size = new Vector3(100f, 100f, 0f);
            m_box.center = Vector3.zero;
            UIEventListener.Get(m_icon.gameObject).onClick += ItemCallBackHandler;
            UIEventListener.Get(m_icon.gameObject).onDrag += ItemDragCallBackHandler;
            UIEventListener.Get(m_icon.gameObject).onPress += ItemPressCallBackHandler;
        }
    }

    private void RemoveEvent()
    {
        // DestroyImmediate removes the collider at once rather than at the end of the frame.
        DestroyImmediate(m_box);
        UIEventListener.Get(m_icon.gameObject).onClick -= ItemCallBackHandler;
        UIEventListener.Get(m_icon.gameObject).onDrag -= ItemDragCallBackHandler;
        UIEventListener.Get(m_icon.gameObject).onPress -= ItemPressCallBackHandler;
    }

    private void ItemCallBackHandler(GameObject sender)
    {
        if (m_CurrentItem != null)
        {
            // Zero free grids shows a message and sends no request.
            if (Helpers.playerData.m_items.CurGridNum - Helpers.playerData.m_items.ItemCount == 0)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(70034));
            }
            else
            {
                //发送仓库转背包消息
                ProtoNetWorkMessage.c2gs_warehouse_to_bag msg = new ProtoNetWorkMessage.c2gs_warehouse_to_bag();
                // The item's PackagePos is what the server receives to identify the warehouse
                // slot.
                msg.index = m_CurrentItem.PackagePos;
                MapServer.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_warehouse_to_bag);
            }
        }
    }

    private void ItemDragCallBackHandler(GameObject sender, Vector2 v)
    {
        // The sender is passed along so the listener knows which slot was dragged.
        UIEventManager.instance.OnEvent(UIEventEnum.WHouseItemDrag, sender, v);
    }

    private void ItemPressCallBackHandler(GameObject sender, bool b)
    {
        UIEventManager.instance.OnEvent(UIEventEnum.WHouseItemPress, sender, b);
    }

    /// <summary>
    /// 解锁
    /// </summary>
    /// <param name="go"></param>
    private void UnLock(GameObject go)
    {
        string message = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(902301);
        // At or above Helpers.MAX_PACKAGE, a message is shown and no prompt opens.
        if (GameGlobalData.instance.playerData.m_items.CurGridNum >= Helpers.MAX_PACKAGE)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(800020));
            return;
        }
        // The cost tables are indexed by (CurGridNum - 50) / 5; for example, 60 grids gives 10 / 5
        // = 2, which reads openBagGold[2] and openBagLv[2].
        int bagnum = GameGlobalData.instance.playerData.m_items.CurGridNum - 50;
        UICommonHint uic = UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal);
        uic.SetHint(HintType.TWO_BUTTON
            , string.Format(message, Helpers.instance.openBagGold[bagnum / 5],
                                            Helpers.instance.openBagLv[bagnum / 5])
            , UIHelper.GetCancalWord()
            , () => { UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); }
            , UIHelper.GetOkWord()
            , () =>
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                //检查是否有这么多钱
                //检查是否钻石足够
                if (GameGlobalData.instance.playerData.m_info.m_level < Helpers.instance.openBagLv[bagnum / 5] &&
                    GameGlobalData.instance.playerData.m_gold < Helpers.instance.openBagGold[bagnum / 5])
                {
                    UIHelper.ShowNoGold();
                    return;
                }

                // The request is blocked only when level and gold are both short; otherwise
                // c2gs_open_bag is sent with no fields set.
                ProtoNetWorkMessage.c2gs_open_bag cmsg = new ProtoNetWorkMessage.c2gs_open_bag();
                MapServer.instance.Send(cmsg, ProtoNetWorkMessage.GameCode.cmd_c2gs_open_bag);
            });
    }
}
