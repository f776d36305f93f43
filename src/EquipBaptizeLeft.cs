/*
 * Drives the left half of an equipment reroll screen: it shows one selected item, its current
 * random attributes next to the pending rerolled ones, the reroll price in the chosen currency and
 * the price for the current number of locked attributes. It reacts to UIEventManager events: an
 * item change from the list panel, a lock-count change, a full reset, and the server's reroll
 * result. The reroll button sends c2gs_equip_xilian with the keys of locked attributes, and the
 * confirm button sends c2gs_equip_replace_prop. A server result refreshes mCurrentItem from player
 * data, redraws through UpdateBaptizeItem and then raises EquipBaptizeRef so the list panel
 * rebuilds. The methods share mCurrentItem, type, BodyOrBag, lockNum and the
 * CurrentLockMax/CurrentLockNum counters on Helpers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;
using UICommon;

public class EquipBaptizeLeft : MonoBehaviour
{
    private const string coin_sprite = "1icon_jingbi";
    private const string gold_sprite = "1icon_yuanbao";
    private const string bindgold_sprite = "1icon_jinquan";
    [SerializeField]
    protected UISprite mIcon;
    [SerializeField]
    protected UISprite mQua;
    [SerializeField]
    protected UILabel mName;
    [SerializeField]
    protected UILabel mLevel;
    [SerializeField]
    protected UILabel mOcc;
    [SerializeField]
    protected UILabel mStrengLevel;
    [SerializeField]
    protected BaptizeAttribute[] mOldAttribute;
    [SerializeField]
    protected BaptizeAttribute[] mNewAttribute;
    [SerializeField]
    protected UILabel mLockNum;
    [SerializeField]
    protected UILabel mCoinNum;
    [SerializeField]
    protected UISprite mCoinType;
    [SerializeField]
    protected UIToggle mUseCoin;
    [SerializeField]
    protected UIToggle mUseGold;
    [SerializeField]
    protected UIToggle mUseBindGold;
    [SerializeField]
    private GameObject m_Bind;
    [SerializeField]
    private GameObject m_CoinLock;
    [SerializeField]
    private GameObject m_Title;

    /// <summary>
    /// Price per lock count parsed from XilianDef.m_fix_cost: entry n-1 is the price shown when n
    /// attributes are locked; null when there is no item, no definition or an empty cost string.
    /// </summary>
    private int[] lockNum;
    private Item mCurrentItem;
    /// <summary>
    /// Sent as the message index; set to equip or package by whether the item's ID is in
    /// Helpers.equipNum.
    /// </summary>
    private int BodyOrBag = (int)EquipMentPackage.package;
    /// <summary>
    /// Currency mode for the reroll, kept in step with the three toggles; it starts as WITH_COIN,
    /// which is also the toggle Recaver turns back on.
    /// </summary>
    private int type = (int)XILIAN_TYPE.WITH_COIN;

    private void Awake()
    {
        // The handlers are removed again in OnDestroy, so the singleton event manager holds no
        // callbacks into a destroyed panel.
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.EquipBaptizeRecaver, Recaver);
        SingleInstance<UIEventManager>.instance.AddEvent<Item>(UIEventEnum.EquipBaptizeItemChange, EquipBaptizeItemChang);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.EquipBaptizeItemLock, EquipBaptizeItemLock);
        SingleInstance<UIEventManager>.instance.AddEvent<IList<properity>, bool, int>(UIEventEnum.EquipBaptizeResult, EquipBaptizeResult);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<Item>(UIEventEnum.EquipBaptizeItemChange, EquipBaptizeItemChang);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.EquipBaptizeItemLock, EquipBaptizeItemLock);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.EquipBaptizeRecaver, Recaver);
        SingleInstance<UIEventManager>.instance.RemoveEvent<IList<properity>, bool, int>(UIEventEnum.EquipBaptizeResult, EquipBaptizeResult);
    }

    public void UseCoinBtnCallBack()
    {
        // With nothing selected there is no equip_id to send.
        if (mCurrentItem == null) return;

        // The price is read back from the label that the toggle and item handlers fill, so an
        // empty label (no XilianDef) makes TryParse fail and skips both balance checks.
        int cost = 0;
        // Example: gold mode, label "50", m_gold 30: 50 > 30, so the no-gold prompt shows and
        // nothing is sent.
        if (int.TryParse(mCoinNum.text, out cost) && type == (int)XILIAN_TYPE.WITH_GOLD && cost > SingleInstance<GameGlobalData>.instance.playerData.m_gold)
        {
            UIHelper.ShowNoGold();
            return;
        }
        else if (int.TryParse(mCoinNum.text, out cost) && type == (int)XILIAN_TYPE.WITH_COIN && cost > SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin)
        {
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.YES_OR_NO, SingleInstance<LanguageManager>.instance.GetValueById(90046), SingleInstance<LanguageManager>.instance.GetValueById(70002),
                () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                },
                SingleInstance<LanguageManager>.instance.GetValueById(901091),
                () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    UIGetPath.m_itemId = 80000004;
                    SingleInstance<UIManager>.instance.OpenUI<UIGetPath>(PanelShowStyle.Nomal);
                });
            return;
        }
        else if (type == (int)XILIAN_TYPE.WITH_GOLD_BIND && mCurrentItem.Bind == 0)
        {
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.YES_OR_NO, SingleInstance<Helpers>.instance.GetLanguageString(300101), SingleInstance<LanguageManager>.instance.GetValueById(70002),
                () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                },
                SingleInstance<LanguageManager>.instance.GetValueById(70001),
                () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    c2gs_equip_xilian msg = new c2gs_equip_xilian();
                    msg.index = BodyOrBag;
                    msg.equip_id = mCurrentItem.ID;
                    msg.type = type;
                    List<int> key = new List<int>();
                    // key must hold at least as many entries as the highest locked slot index, or
                    // key[i] throws.
                    mCurrentItem.GetRandAttributeKey(ref key);
                    for (int i = 0; i < mOldAttribute.Length; i++)
                    {
                        if (mOldAttribute[i].Lock)
                        {
                            msg.fix_props.Add(key[i]);
                        }
                    }
                    SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_equip_xilian);
                });
        }
        else
        {
            // Direct send, built the same way as in the confirm callback: locked slot i adds
            // key[i] to fix_props, e.g. locks on slots 0 and 2 send key[0] and key[2].
            c2gs_equip_xilian msg = new c2gs_equip_xilian();
            msg.index = BodyOrBag;
            msg.equip_id = mCurrentItem.ID;
            msg.type = type;
            List<int> key = new List<int>();
            mCurrentItem.GetRandAttributeKey(ref key);
            for (int i = 0; i < mOldAttribute.Length; i++)
            {
                if (mOldAttribute[i].Lock)
                {
                    msg.fix_props.Add(key[i]);
                }
            }
            SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_equip_xilian);
        }

    }

    public void UseTypeChangeCallBack(UIToggle toggle)
    {
        // The lock marker is hidden first and shown again only when bind gold is chosen.
        m_CoinLock.SetActive(false);
        // The toggle is told apart by its GameObject name; any name other than "UseCoin" or
        // "UseGold" is treated as the bind-gold toggle.
        if (toggle.name.Equals("UseCoin"))
        {
            // Acting only when the toggle's value is true means the toggle being switched off in
            // the same change leaves type untouched.
            if (toggle.value)
            {
                type = (int)XILIAN_TYPE.WITH_COIN;
                mCoinType.spriteName = coin_sprite;

                if (mCurrentItem != null)
                {
                    XilianDef def = SingleInstance<XilianDefManager>.instance.GetDataByID(mCurrentItem.ItemID);
                    if (def != null)
                    {
                        mCoinNum.text = def.m_coin.ToString();
                    }
                    else
                    {
                        mCoinNum.text = string.Empty;
                    }
                }
            }
        }
        else if (toggle.name.Equals("UseGold"))
        {
            if (toggle.value)
            {
                type = (int)XILIAN_TYPE.WITH_GOLD;
                mCoinType.spriteName = gold_sprite;

                if (mCurrentItem != null)
                {
                    XilianDef def = SingleInstance<XilianDefManager>.instance.GetDataByID(mCurrentItem.ItemID);
                    if (def != null)
                    {
                        mCoinNum.text = def.m_gold.ToString();
                    }
                    else
                    {
                        mCoinNum.text = string.Empty;
                    }
                }
            }
        }
        else
        {
            if (toggle.value)
            {
                type = (int)XILIAN_TYPE.WITH_GOLD_BIND;
                // Bind gold shares the gold icon; only the price field differs (m_bindgold).
                mCoinType.spriteName = gold_sprite;

                m_CoinLock.SetActive(true);

                if (mCurrentItem != null)
                {
                    XilianDef def = SingleInstance<XilianDefManager>.instance.GetDataByID(mCurrentItem.ItemID);
                    if (def != null)
                    {
                        mCoinNum.text = def.m_bindgold.ToString();
                    }
                    else
                    {
                        mCoinNum.text = string.Empty;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Confirms the pending rerolled attributes; the answer comes back through the
    /// EquipBaptizeResult event.
    /// </summary>
    public void SureBtnCallBack()
    {
        if (mCurrentItem == null) return;
        AudioPlayHelper.PlaySFX(4013);
        c2gs_equip_replace_prop msg = new c2gs_equip_replace_prop();
        msg.index = BodyOrBag;
        msg.equip_id = mCurrentItem.ID;
        SingleInstance<MapServer>.instance.Send(msg, GameCode.cmd_c2gs_equip_replace_prop);
    }

    private void EquipBaptizeItemChang(Item _item)
    {
        // A null item, raised by the list panel when it has nothing to show, clears the whole
        // panel.
        if (_item == null)
        {
            Recaver();
        }
        else
        {
            // Reselecting the same item does nothing, so lock state and labels survive a repeated
            // click.
            if (!_item.Equals(mCurrentItem))
            {

                mCurrentItem = _item;

                m_Bind.SetActive(false);
                if (mCurrentItem.Bind == (int)BIND_TYPE.BIND)
                {
                    m_Bind.SetActive(true);
                }

                // Switching items drops any locks: both shared counters go to 0 and the lock price
                // is cleared until the new definition is read.
                SingleInstance<Helpers>.instance.CurrentLockMax = 0;
                SingleInstance<Helpers>.instance.CurrentLockNum = 0;
                lockNum = null;
                mLockNum.text = string.Empty;

                mIcon.spriteName = _item.Icon;
                mQua.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(_item.Quality);
                mName.text = _item.Name;
                mLevel.gameObject.SetActive(true);
                mLevel.text = _item.EquipLevel.ToString();
                mOcc.text = SingleInstance<Helpers>.instance.GetOccupationString(_item.UseCareer);

                // int.Parse needs StrongLevel to be numeric; level 0 or below shows nothing, level
                // 3 shows "+3".
                if (int.Parse(mCurrentItem.StrongLevel) <= 0)
                {
                    mStrengLevel.text = string.Empty;
                }
                else
                {
                    mStrengLevel.text = "+" + mCurrentItem.StrongLevel;
                }
                //中间属性数据
                List<string> list = new List<string>();
                List<string> listNew = new List<string>();
                _item.GetRandAttribute(ref list);
                _item.GetRandBaptizeAttribute(ref listNew);
                for (int i = 0; i < mOldAttribute.Length; i++)
                {
                    if (i < list.Count)
                    {
                        // Each attribute string is expected as "name:value"; data[0] and data[1]
                        // go to the slot, so a string without ':' makes data[1] throw.
                        string[] data = list[i].Split(':');
                        mOldAttribute[i].SetData(data[0], data[1]);
                        mOldAttribute[i].SetVisiable(true);
                        // Reset is applied to current-attribute slots only, which is where locks
                        // live.
                        mOldAttribute[i].RecaverState();
                    }
                    else
                    {
                        mOldAttribute[i].SetVisiable(false);
                    }
                }

                for (int i = 0; i < mNewAttribute.Length; i++)
                {
                    if (i < listNew.Count)
                    {
                        string[] data = listNew[i].Split(':');
                        mNewAttribute[i].SetData(data[0], data[1]);
                        mNewAttribute[i].SetVisiable(true);
                    }
                    else
                    {
                        mNewAttribute[i].SetVisiable(false);
                    }
                }

                // Price label follows the currency mode already chosen, so changing items keeps
                // the selected toggle.
                XilianDef def = SingleInstance<XilianDefManager>.instance.GetDataByID(_item.ItemID);
                if (def != null)
                {
                    if (type == (int)XILIAN_TYPE.WITH_COIN)
                    {
                        mCoinNum.text = def.m_coin.ToString();
                    }
                    else if (type == (int)XILIAN_TYPE.WITH_GOLD)
                    {
                        mCoinNum.text = def.m_gold.ToString();
                    }
                    else
                    {
                        mCoinNum.text = def.m_bindgold.ToString();
                    }

                    //上锁最大次数
                    SingleInstance<Helpers>.instance.CurrentLockMax = def.m_fix_num;

                    //锁价格
                    if (!def.m_fix_cost.Equals(string.Empty))
                    {
                        // Example: m_fix_cost "a,10;b,25" splits into two entries, and the part
                        // after each comma gives lockNum = [10, 25]. An entry without a comma
                        // throws; a non-numeric part leaves 0 through TryParse.
                        string[] costlist = def.m_fix_cost.Split(';');
                        lockNum = new int[costlist.Length];
                        for (int i = 0; i < costlist.Length; i++)
                        {
                            int.TryParse(costlist[i].Split(',')[1], out lockNum[i]);
                        }
                    }
                }
                else
                {
                    mCoinNum.text = string.Empty;
                }

                // Helpers.equipNum holds IDs of worn items, which picks where the server should
                // look for the item.
                if (SingleInstance<Helpers>.instance.equipNum.Contains(mCurrentItem.ID))
                {
                    BodyOrBag = (int)EquipMentPackage.equip;
                }
                else
                {
                    BodyOrBag = (int)EquipMentPackage.package;
                }
            }
        }
    }

    /// <summary>
    /// b true means the result is a fresh pending reroll, so only the new-attribute column is
    /// redrawn and locks stay; b false means the reroll was applied, so the panel redraws as on an
    /// item change and locks reset. Occupation and strength labels are not touched here.
    /// </summary>
    private void UpdateBaptizeItem(bool b)
    {
        if (mCurrentItem == null)
            return;

        if (!b)
        {
            SingleInstance<Helpers>.instance.CurrentLockMax = 0;
            SingleInstance<Helpers>.instance.CurrentLockNum = 0;
            lockNum = null;
            mLockNum.text = string.Empty;

            mIcon.spriteName = mCurrentItem.Icon;
            mQua.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(mCurrentItem.Quality);
            mName.text = mCurrentItem.Name;
            mLevel.text = mCurrentItem.EquipLevel.ToString();
            mLevel.gameObject.SetActive(true);
            //中间属性数据
            List<string> list = new List<string>();
            List<string> listNew = new List<string>();
            mCurrentItem.GetRandAttribute(ref list);
            mCurrentItem.GetRandBaptizeAttribute(ref listNew);
            for (int i = 0; i < mOldAttribute.Length; i++)
            {
                if (i < list.Count)
                {
                    string[] data = list[i].Split(':');
                    mOldAttribute[i].SetData(data[0], data[1]);
                    mOldAttribute[i].SetVisiable(true);
                    mOldAttribute[i].RecaverState();
                }
                else
                {
                    mOldAttribute[i].SetVisiable(false);
                }
            }

            for (int i = 0; i < mNewAttribute.Length; i++)
            {
                if (i < listNew.Count)
                {
                    string[] data = listNew[i].Split(':');
                    mNewAttribute[i].SetData(data[0], data[1]);
                    mNewAttribute[i].SetVisiable(true);
                }
                else
                {
                    mNewAttribute[i].SetVisiable(false);
                }
            }

            XilianDef def = SingleInstance<XilianDefManager>.instance.GetDataByID(mCurrentItem.ItemID);
            if (def != null)
            {
                if (type == (int)XILIAN_TYPE.WITH_COIN)
                {
                    mCoinNum.text = def.m_coin.ToString();
                }
                else if (type == (int)XILIAN_TYPE.WITH_GOLD)
                {
                    mCoinNum.text = def.m_gold.ToString();
                }
                else
                {
                    mCoinNum.text = def.m_bindgold.ToString();
                }

                //上锁最大次数
                SingleInstance<Helpers>.instance.CurrentLockMax = def.m_fix_num;

                //锁价格
                if (!def.m_fix_cost.Equals(string.Empty))
                {
                    string[] costlist = def.m_fix_cost.Split(';');
                    lockNum = new int[costlist.Length];
                    for (int i = 0; i < costlist.Length; i++)
                    {
                        int.TryParse(costlist[i].Split(',')[1], out lockNum[i]);
                    }
                }
            }
            else
            {
                mCoinNum.text = string.Empty;
            }
        }
        else
        {
            List<string> list = new List<string>();
            mCurrentItem.GetRandBaptizeAttribute(ref list);
            for (int i = 0; i < mNewAttribute.Length; i++)
            {
                if (i < list.Count)
                {
                    string[] data = list[i].Split(':');
                    mNewAttribute[i].SetData(data[0], data[1]);
                    mNewAttribute[i].SetVisiable(true);
                }
                else
                {
                    mNewAttribute[i].SetVisiable(false);
                }
            }
        }

        // Binding is redrawn in both cases because the result handler has just copied the server's
        // bind value onto the item.
        m_Bind.SetActive(false);
        if (mCurrentItem.Bind == (int)BIND_TYPE.BIND)
        {
            m_Bind.SetActive(true);
        }

        // Raised after every redraw so the list panel rebuilds its entries from the updated item
        // data.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.EquipBaptizeRef);
    }

    private void EquipBaptizeItemLock()
    {
        // Nothing to show before a definition with lock prices has been loaded.
        if (lockNum == null || lockNum.Length <= 0) return;
        if (SingleInstance<Helpers>.instance.CurrentLockNum == 0)
        {
            mLockNum.text = string.Empty;
        }
        else
        {
            // CurrentLockNum counts locked attributes, so 1 lock shows lockNum[0] and 2 show
            // lockNum[1]; a count above lockNum.Length would index past the end.
            mLockNum.text = lockNum[SingleInstance<Helpers>.instance.CurrentLockNum - 1].ToString();
        }
    }

    private void Recaver()
    {
        // Full reset to the empty state: selection, labels, both attribute columns, prices, lock
        // counters and the currency toggles back to coin.
        mCurrentItem = null;
        BodyOrBag = (int)EquipMentPackage.package;
        mIcon.spriteName = string.Empty;
        mQua.spriteName = string.Empty;
        mName.text = string.Empty;
        mLevel.text = string.Empty;
        mOcc.text = string.Empty;
        mStrengLevel.text = string.Empty;
        m_Bind.SetActive(false);
        mLevel.gameObject.SetActive(false);
        for (int i = 0; i < mOldAttribute.Length; i++)
        {
            mOldAttribute[i].SetVisiable(false);
        }
        for (int i = 0; i < mNewAttribute.Length; i++)
        {
            mNewAttribute[i].SetVisiable(false);
        }
        mLockNum.text = string.Empty;
        mCoinNum.text = string.Empty;
        SingleInstance<Helpers>.instance.CurrentLockMax = 0;
        SingleInstance<Helpers>.instance.CurrentLockNum = 0;
        lockNum = null;

        mUseCoin.Set(true);
        mUseGold.Set(false);
        mUseBindGold.Set(false);
        m_CoinLock.SetActive(false);

        // StartCoroutine cannot run on an inactive object, so the title flash is shown only while
        // the parent is active on its own.
        if (this.transform.parent.gameObject.activeSelf)
        {
            UICommonMethod.TweenAlphaBegin(m_Title, 0.1F, 1F);
            m_Title.SetActive(true);
            StartCoroutine(TitleStop());
        }
    }

    /// <summary>
    /// lis holds the attributes returned by the server, b says whether they are a pending reroll
    /// (true) or the now applied attributes (false), and bind is the item's new bind value.
    /// </summary>
    private void EquipBaptizeResult(IList<properity> lis, bool b, int bind)
    {

        // The item is looked up again in the bag and then among worn equipment, so the panel works
        // on the instance held in player data; mCurrentItem must be set when this event arrives.
        Item _item = SingleInstance<GameGlobalData>.instance.playerData.m_items.GetPackageItemByID(mCurrentItem.ID);
        if (_item == null)
        {

            _item = SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMentItemByID(mCurrentItem.ID);
        }

        if (_item != null)
        {
            if (b)
            {
                _item.ChangeRandBaptizeAttribute(lis);
            }
            else
            {
                _item.ChangeRandAttribute(lis);
                // Once attributes are applied the pending list is emptied, so the new column shows
                // nothing after the redraw.
                _item.GetRandBaptizeAttirbute.Clear();
            }
            _item.Bind = bind;
            this.mCurrentItem = _item;
            this.UpdateBaptizeItem(b);
        }
        else
        {
            DebugHelper.LogError(DebugTypeEnum.ViewElement, "error is baptize: item is null; package notfind, equipment notfind", true);
        }
    }

    /// <summary>
    /// Keeps the title visible for 3.5 seconds after a reset and then fades its alpha from 1 to 0.
    /// </summary>
    IEnumerator TitleStop()
    {
        yield return new WaitForSeconds(3.5F);
        UICommonMethod.TweenAlphaBegin(m_Title, 1F, 0F);
        StopCoroutine(TitleStop());
    }
}
