/*
 * Runs the left half of the gem compound screen: it shows the gems filling the three material
 * slots, the gem they produce and the coin cost, then sends a compose request to the map server
 * once an effect has played. The GemCompoundItemChange event calls ItemChangeHandler, which sets
 * m_CurrentItem. It can also set a second stack, m_FillItem, of the same detailtype and EquipLevel
 * to make up three. The two button callbacks check counts, choose m_comType and start the effect
 * and the Begin coroutine, which waits and then sends c2gs_stone_compose. m_compound blocks
 * further presses until the GemCompoundRecaver event calls Recaver, which clears the panel, or
 * after a compose reloads the stack and keeps the display if three or more remain.
 */
using UnityEngine;
using System.Collections;
using System;
using SingleInstance;
using System.Collections.Generic;
using ProtoNetWorkMessage;

public class GemCompoundLeft : MonoBehaviour
{
    [SerializeField]
    protected UISprite mGemResult;
    [SerializeField]
    protected UILabel mGemResultName;
    [SerializeField]
    protected UILabel mConsumeNum;
    [SerializeField]
    protected UILabel mOnKeyConsumeNum;
    [SerializeField]
    protected List<UISprite> mGemMaterial;
    [SerializeField]
    protected List<UILabel> mGemMaterialName;
    [SerializeField]
    protected ParticleSystem mEffect;

    /// <summary>
    /// Stack chosen as the main material; while it is null both buttons only post a message and do
    /// nothing else.
    /// </summary>
    Item m_CurrentItem = null;
    /// <summary>
    /// Set once a compose has started; both buttons return early while it is true, and only Recaver
    /// sets it back to false.
    /// </summary>
    bool m_compound = false;
    /// <summary>
    /// Compose type sent to the server: 0 for a single compose, 1 for a one-key compose on an
    /// unbound stack (Bind 0), 2 for a one-key compose on any other Bind value.
    /// </summary>
    int m_comType = 0;

    /// <summary>
    /// Second stack of the same detailtype and EquipLevel that tops up m_CurrentItem when it holds
    /// fewer than three; only the single compose path reads it.
    /// </summary>
    Item m_FillItem = null;

    /// <summary>
    /// Captions for the confirmation hint, read once when the component is created; ok labels the
    /// confirm button and c the cancel button.
    /// </summary>
    string ok = LanguageManager.instance.GetValueById(70001);
    string c = LanguageManager.instance.GetValueById(70002);

	// Use this for initialization
	void Start () 
	{
        // The effect is stopped and Recaver(true) blanks every slot before the handlers are
        // registered, so the panel always opens empty.
        mEffect.Stop(true);
        Recaver(true);

        // Both handlers are removed again in OnDestroy, so the event manager keeps no reference to
        // a destroyed panel.
        UIEventManager.instance.AddEvent<bool>(UIEventEnum.GemCompoundRecaver, Recaver);
        UIEventManager.instance.AddEvent<Item>(UIEventEnum.GemCompoundItemChange, ItemChangeHandler);
	}
	
	// Update is called once per frame
	void Update () 
	{
        
	}

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<bool>(UIEventEnum.GemCompoundRecaver, Recaver);
        UIEventManager.instance.RemoveEvent<Item>(UIEventEnum.GemCompoundItemChange, ItemChangeHandler);
    }

    /// <summary>
    /// One-key compose needs at least three pieces in m_CurrentItem itself; m_FillItem is never
    /// considered on this path.
    /// </summary>
    public void OneKeyBtnCallBack(GameObject sender)
    {
        if (m_CurrentItem == null)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, (Helpers.instance.GetLanguageString(950066)));
            return;
        }

        if (m_CurrentItem.number < 3)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950162));
            return;
        }

        if (m_compound)
        {
            return;
        }

        if (m_CurrentItem.Bind.Equals(0))
        {
            m_comType = 1;
        }
        else
        {
            m_comType = 2;
        }

        // playOnAwake is set along with Play, and Begin later waits on this effect's time before
        // sending.
        mEffect.gameObject.SetActive(true);
        mEffect.playOnAwake = true;
        mEffect.Play(true);
        AudioPlayHelper.PlaySFX(4003);

        // The coroutine's first step is a wait, so m_compound is already true before the request
        // goes out, and presses during the wait stop at the m_compound check.
        StartCoroutine(Begin());
        m_compound = true;
    }

    /// <summary>
    /// Single compose. If a fill stack has been chosen, nothing starts until the user confirms in a
    /// hint panel, and the count check runs only inside the confirm delegate.
    /// </summary>
    public void CompoundBtnCallBack(GameObject sender)
    {
        if (m_CurrentItem == null)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950067));
            return;
        }

        if (m_compound)
        {
            return;
        }

        if (m_FillItem != null)
        {
            // The hint can only be left through its buttons: cancel just closes it, and confirm
            // rechecks the combined count before starting.
            UIManager.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_NotClosedAndNoCancel, Helpers.instance.GetLanguageString(950163), c, delegate()
            {
                UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, ok, delegate()
                {
                    // The two stacks together must reach three, e.g. 2 current + 1 fill passes, 1
                    // + 1 shows the message and leaves the hint open.
                    if (m_CurrentItem.number + m_FillItem.number < 3)
                    {
                        UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950162));
                        return;
                    }

                    m_comType = 0;

                    mEffect.gameObject.SetActive(true);
                    mEffect.playOnAwake = true;
                    mEffect.Play(true);
                    AudioPlayHelper.PlaySFX(4003);

                    StartCoroutine(Begin());
                    m_compound = true;

                    UIManager.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }
            );
        }
        else
        {
            if (m_CurrentItem.number < 3)
            {
                UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(950162));
                return;
            }

            m_comType = 0;

            mEffect.gameObject.SetActive(true);
            mEffect.playOnAwake = true;
            mEffect.Play(true);
            AudioPlayHelper.PlaySFX(4003);

            StartCoroutine(Begin());
            m_compound = true;
        }
    }

    /// <summary>
    /// Resets the panel. b true clears everything. b false refreshes after a compose: the current
    /// stack is looked up again by ID in the player's package, and if it still holds three or more
    /// the method returns and keeps the display.
    /// </summary>
    void Recaver(bool b)
    {
        // Cleared before anything else so the buttons work again even when the method returns
        // early below.
        m_compound = false;
        mEffect.gameObject.SetActive(false);
        mEffect.Stop(true);

        if (!b)
        {
            // Returns null when the stack was used up, which then falls through to the clearing
            // code.
            m_CurrentItem = GameGlobalData.instance.playerData.m_items.GetPackageItemByID(m_CurrentItem.ID);
        }
        if (m_CurrentItem != null && m_CurrentItem.number >= 3 && !b)
        {
            return;
        }

        // Clears the result, every material slot with its lock icon and name, and both costs. It
        // then drops both item references, so the next selection takes the no-current-item branch
        // of ItemChangeHandler.
        mGemResult.spriteName = string.Empty;
        mGemResult.transform.FindChild("lock").gameObject.SetActive(false);
        mGemResultName.text = string.Empty;

        mGemMaterial.ForEach(delegate(UISprite x)
        {
            x.spriteName = string.Empty;
            x.transform.FindChild("lock").gameObject.SetActive(false);
        });

        mGemMaterialName.ForEach(delegate(UILabel x)
        {
            x.text = string.Empty;
        });

        mConsumeNum.text = string.Empty;
        mOnKeyConsumeNum.text = string.Empty;

        m_CurrentItem = null;
        m_FillItem = null;
    }

    /// <summary>
    /// Receives the gem picked in the right-hand list. With no current item, the gem becomes
    /// current. A different detailtype or EquipLevel replaces the current stack. For the same kind,
    /// the gem becomes m_FillItem when the current stack has fewer than three, no fill is set, it
    /// is another stack and the two sum to three or more; otherwise it replaces the current stack.
    /// </summary>
    void ItemChangeHandler(Item _item)
    {
        if (_item == null)
        {
            return;
        }

        if (m_CurrentItem != null)
        {
            if (m_CurrentItem.detailtype.Equals(_item.detailtype) && m_CurrentItem.EquipLevel.Equals(_item.EquipLevel))
            {
                // The != compares references, so picking the same stack again takes the replace
                // branch. Example: current 2 and picked 5 of the same kind with no fill set makes
                // the picked stack the fill.
                if (m_CurrentItem.number < 3 && m_FillItem == null && m_CurrentItem != _item & m_CurrentItem.number + _item.number >= 3)
                {
                    m_FillItem = _item;
                    // Slots from index count to the last take the fill gem, while slots below
                    // count keep the current gem drawn earlier, e.g. a current count of 2 leaves
                    // slots 0 and 1 and draws slot 2.
                    int count = m_CurrentItem.number;
                    for (int i = count; i < mGemMaterial.Count; i++)
                    {
                        mGemMaterial[i].spriteName = (m_FillItem.Icon);

                        GameObject go = mGemMaterial[i].transform.FindChild("lock").gameObject;
                        // A lock icon marks a slot whose gem has Bind equal to 1.
                        if (m_FillItem.Bind == 1)
                        {
                            go.SetActive(true);
                        }
                        else
                        {
                            go.SetActive(false);
                        }
                        
                        mGemMaterialName[i].text = (m_FillItem.Name);
                    }

                    // The stone definition of the picked gem gives m_compose_id, the item
                    // definition whose icon and name are shown as the result.
                    var _sdef = StoneDefManager.instance.GetDataByID(_item.ItemID);
                    if (_sdef != null)
                    {
                        var _itemdef = ItemDefManager.instance.GetDataByID(_sdef.m_compose_id);
                        if (_itemdef != null)
                        {
                            mGemResult.spriteName = (_itemdef.m_bagicon);
                            mGemResultName.text = (_itemdef.m_name);

                            GameObject guling = mGemResult.transform.FindChild("lock").gameObject;
                            // The result shows a lock if either of the two input stacks is bound.
                            if (m_CurrentItem.Bind == 1 || m_FillItem.Bind == 1)
                            {
                                guling.SetActive(true);
                            }
                            else
                            {
                                guling.SetActive(false);
                            }
                        }

                        mConsumeNum.text = (_sdef.m_compose_coin.ToString());
                        // The one-key cost stays empty because one-key compose uses only the
                        // current stack, which holds fewer than three here.
                        mOnKeyConsumeNum.text = (string.Empty);
                    }
                }
                else
                {
                    // Same kind but not usable as a fill: the picked stack replaces the current
                    // one and any fill is dropped.
                    m_CurrentItem = _item;
                    m_FillItem = null;

                    int count = m_CurrentItem.number;
                    // Every slot is redrawn: the first count slots show the current gem and the
                    // rest are blanked, so a smaller stack leaves no old icons behind.
                    for (int i = 0; i < mGemMaterial.Count; i++)
                    {
                        if (i < count)
                        {
                            mGemMaterial[i].spriteName = (m_CurrentItem.Icon);

                            GameObject go = mGemMaterial[i].transform.FindChild("lock").gameObject;
                            if (m_CurrentItem.Bind == 1)
                            {
                                go.SetActive(true);
                            }
                            else
                            {
                                go.SetActive(false);
                            }

                            mGemMaterialName[i].text = (m_CurrentItem.Name);
                        }
                        else
                        {
                            mGemMaterial[i].spriteName = (string.Empty);

                            GameObject guling = mGemMaterial[i].transform.FindChild("lock").gameObject;
                            guling.SetActive(false);

                            mGemMaterialName[i].text = (string.Empty);
                        }
                    }

                    // The result and costs appear only from three pieces up.
                    if (count >= 3)
                    {
                        var _sdef = StoneDefManager.instance.GetDataByID(_item.ItemID);
                        if (_sdef != null)
                        {
                            var _itemdef = ItemDefManager.instance.GetDataByID(_sdef.m_compose_id);
                            if (_itemdef != null)
                            {
                                mGemResult.spriteName = (_itemdef.m_bagicon);
                                mGemResultName.text = (_itemdef.m_name);

                                GameObject guling = mGemResult.transform.FindChild("lock").gameObject;
                                if (m_CurrentItem.Bind == 1)
                                {
                                    guling.SetActive(true);
                                }
                                else
                                {
                                    guling.SetActive(false);
                                }
                            }

                            mConsumeNum.text = (_sdef.m_compose_coin.ToString());
                            // One-key cost is whole groups of three times the unit cost, using
                            // integer division, e.g. count 7 and cost 100 gives 7 / 3 = 2, then 2
                            // * 100 = 200.
                            mOnKeyConsumeNum.text = ((count / 3 * _sdef.m_compose_coin).ToString());
                        }
                    }
                    else
                    {
                        mGemResult.spriteName = string.Empty;
                        mGemResultName.text = string.Empty;
                        GameObject guling = mGemResult.transform.FindChild("lock").gameObject;
                        guling.SetActive(false);

                        mConsumeNum.text = (string.Empty);
                    }
                }
            }
            else
            {
                // A different kind of gem replaces the current stack, drawn exactly as in the
                // branch above.
                m_CurrentItem = _item;
                m_FillItem = null;

                int count = m_CurrentItem.number;
                for (int i = 0; i < mGemMaterial.Count; i++)
                {
                    if (i < count)
                    {
                        mGemMaterial[i].spriteName = (m_CurrentItem.Icon);

                        GameObject go = mGemMaterial[i].transform.FindChild("lock").gameObject;
                        if (m_CurrentItem.Bind == 1)
                        {
                            go.SetActive(true);
                        }
                        else
                        {
                            go.SetActive(false);
                        }

                        mGemMaterialName[i].text = (m_CurrentItem.Name);
                    }
                    else
                    {
                        mGemMaterial[i].spriteName = (string.Empty);

                        GameObject guling = mGemMaterial[i].transform.FindChild("lock").gameObject;
                        guling.SetActive(false);

                        mGemMaterialName[i].text = (string.Empty);
                    }
                }

                if (count >= 3)
                {
                    var _sdef = StoneDefManager.instance.GetDataByID(_item.ItemID);
                    if (_sdef != null)
                    {
                        var _itemdef = ItemDefManager.instance.GetDataByID(_sdef.m_compose_id);
                        if (_itemdef != null)
                        {
                            mGemResult.spriteName = (_itemdef.m_bagicon);
                            mGemResultName.text = (_itemdef.m_name);

                            GameObject guling = mGemResult.transform.FindChild("lock").gameObject;
                            if (m_CurrentItem.Bind == 1)
                            {
                                guling.SetActive(true);
                            }
                            else
                            {
                                guling.SetActive(false);
                            }
                        }

                        mConsumeNum.text = (_sdef.m_compose_coin.ToString());
                        mOnKeyConsumeNum.text = ((count / 3 * _sdef.m_compose_coin).ToString());
                    }
                }
                else
                {
                    mGemResult.spriteName = string.Empty;
                    mGemResultName.text = string.Empty;
                    GameObject guling = mGemResult.transform.FindChild("lock").gameObject;
                    guling.SetActive(false);

                    mConsumeNum.text = (string.Empty);
                }
            }
        }
        else
        {
            // First selection. Every path that leaves m_CurrentItem null runs Recaver's clearing
            // code, so the slots are already blank here.
            m_CurrentItem = _item;
            m_FillItem = null;

            int count = m_CurrentItem.number;
            // Draws count slots when there are fewer than three, otherwise every slot; slots past
            // count are left as Recaver blanked them.
            for (int i = 0; i < (count < 3 ? count : mGemMaterial.Count); i++)
            {
                mGemMaterial[i].spriteName = (m_CurrentItem.Icon);

                GameObject go = mGemMaterial[i].transform.FindChild("lock").gameObject;
                if (m_CurrentItem.Bind == 1)
                {
                    go.SetActive(true);
                }
                else
                {
                    go.SetActive(false);
                }

                mGemMaterialName[i].text = (m_CurrentItem.Name);
            }

            if (count >= 3)
            {
                var _sdef = StoneDefManager.instance.GetDataByID(_item.ItemID);
                if (_sdef != null)
                {
                    var _itemdef = ItemDefManager.instance.GetDataByID(_sdef.m_compose_id);
                    if (_itemdef != null)
                    {
                        mGemResult.spriteName = (_itemdef.m_bagicon);
                        mGemResultName.text = (_itemdef.m_name);

                        GameObject guling = mGemResult.transform.FindChild("lock").gameObject;
                        if (m_CurrentItem.Bind == 1)
                        {
                            guling.SetActive(true);
                        }
                        else
                        {
                            guling.SetActive(false);
                        }
                    }

                    mConsumeNum.text = (_sdef.m_compose_coin.ToString());
                    mOnKeyConsumeNum.text = ((count / 3 * _sdef.m_compose_coin).ToString());
                }
            }
            else
            {
                mGemResult.spriteName = string.Empty;
                mGemResultName.text = string.Empty;
                GameObject guling = mGemResult.transform.FindChild("lock").gameObject;
                guling.SetActive(false);

                mConsumeNum.text = (string.Empty);
                // Unlike the two replace branches, this below-three path also empties the one-key
                // cost.
                mOnKeyConsumeNum.text = (string.Empty);
            }
        }
    }

    /// <summary>
    /// Waits for the effect's current playback time plus one second, stops the effect and sends the
    /// compose request. For type 0, binded_num tells the server how many of the three consumed
    /// pieces are bound.
    /// </summary>
    IEnumerator Begin()
    {
        // mEffect.time is read once, when the wait object is created.
        yield return new WaitForSeconds(mEffect.time + 1f);
        mEffect.Stop(true);

        c2gs_stone_compose csc = new c2gs_stone_compose();
        csc.item_data_id = m_CurrentItem.ItemID;
        csc.compose_type = m_comType;
        if (m_comType.Equals(0))
        {
            if (m_FillItem != null)
            {
                csc.binded_num = 0;
                if (m_CurrentItem.Bind == 1)
                {
                    // Cases: both bound gives 3; current bound with n pieces and fill unbound
                    // gives n; current unbound and fill bound gives 3 - n, e.g. 2 unbound current
                    // + bound fill gives 1; neither bound gives 0.
                    csc.binded_num = m_FillItem.Bind == 1 ? 3 : m_CurrentItem.number;
                }
                else if (m_FillItem.Bind == 1)
                {
                    csc.binded_num = 3 - m_CurrentItem.number;
                }
            }
            else
            {
                if (m_CurrentItem.Bind == 1)
                {
                    csc.binded_num = 3;
                }
                else
                {
                    csc.binded_num = 0;
                }
            }
        }
        else
        {
            // One-key types always send 0, because the bound state is already carried by type 1 or
            // 2.
            csc.binded_num = 0;
        }

        // No reply is handled here; the panel is reset when something raises the
        // GemCompoundRecaver event.
        MapServer.instance.Send(csc, GameCode.cmd_c2gs_stone_compose);
    }
}
