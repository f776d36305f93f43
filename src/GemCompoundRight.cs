/*
 * Runs the right half of the gem compound screen: a list of type filter buttons and a scrolling
 * grid of GemCompoundItem boxes filled with the player's gems. SetToggle filters the gems by type,
 * sorts them and loads them into a reusable pool of boxes that grows when needed. It then keeps
 * the previous selection or picks the first stack that can be compounded, raising
 * GemCompoundItemChange for the left panel. CurrentItem holds the selection, and mChoose is the
 * highlight moved under the chosen box. The class listens for GemCompoundRecaver,
 * GemCompoundOneKey and GemCompoundChooseChange, and raises GemCompoundChooseChange itself.
 */
using UnityEngine;
using System;
using SingleInstance;
using System.Collections.Generic;
using ProtoNetWorkMessage;

public class GemCompoundRight : MonoBehaviour
{
    [SerializeField]
    protected UIGrid mTypesGrid;
    [SerializeField]
    protected UIPanel mGems;
    [SerializeField]
    protected UIGrid mGemsGrid;
    [SerializeField]
    protected UIButton mTypeBtn;
    [SerializeField]
    protected GemCompoundItem mBox;
    [SerializeField]
    protected GameObject mChoose;
    [SerializeField]
    protected GameObject mTypeObj;
    [SerializeField]
    private UILabel mTetil;

    /// <summary>
    /// Filter buttons in creation order; index i holds the button for value i cast to
    /// Item_Stone_Type, so index 0 is NONE, shown as "all".
    /// </summary>
    List<GameObject> m_typebtns = null;
    /// <summary>
    /// Pool of list boxes, reused across filters; boxes are added but never removed.
    /// </summary>
    List<GemCompoundItem> m_boxs;

    const string TYPE_BTN_CHOOSE = "button_shuxinganniu1";
    const string TYPE_BTN_NOCHOOSE = "button_shuxinganniu2";

    /// <summary>
    /// Captured in Start so that Recaver(true) can put the scroll panel back at its starting
    /// position.
    /// </summary>
    Vector3 BoxPanelPos = Vector3.zero;

    Vector2 BoxPanelOffSet;

    const int BoxInitNum = 50;

    /// <summary>
    /// Gems of CurrentType after filtering and sorting; index j here matches box j in m_boxs.
    /// </summary>
    List<Item> SortGemList = null;

    /// <summary>
    /// Filter applied last; Recaver(false) rebuilds the list with it.
    /// </summary>
    Item_Stone_Type CurrentType;

    Item CurrentItem = null;

    // Use this for initialization
    void Start()
    {
        // Both lists must exist before InitBoxTypeBtn, which fills them and, through
        // TypeBtnCallBack, runs SetToggle over m_boxs.
        m_typebtns = new List<GameObject>();
        m_boxs = new List<GemCompoundItem>();

        BoxPanelPos = mGems.transform.localPosition;
        BoxPanelOffSet = mGems.clipOffset;

        InitBoxTypeBtn();

        Recaver(true);

        UIEventManager.instance.AddEvent<bool>(UIEventEnum.GemCompoundRecaver, Recaver);
        UIEventManager.instance.AddEvent(UIEventEnum.GemCompoundOneKey, OneKeyCallBack);
        UIEventManager.instance.AddEvent<GemCompoundItem>(UIEventEnum.GemCompoundChooseChange, GemCompoundChooseChange);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent<bool>(UIEventEnum.GemCompoundRecaver, Recaver);
        UIEventManager.instance.RemoveEvent(UIEventEnum.GemCompoundOneKey, OneKeyCallBack);
        UIEventManager.instance.RemoveEvent<GemCompoundItem>(UIEventEnum.GemCompoundChooseChange, GemCompoundChooseChange);
    }

    public void TypeBtnCallBack(GameObject sender)
    {
        // Each button's name was set to an Item_Stone_Type name in InitBoxTypeBtn, so the name
        // parses back to the enum; Enum.Parse throws on a name that is not one.
        Item_Stone_Type tp = (Item_Stone_Type)Enum.Parse(typeof(Item_Stone_Type), sender.name);
        if (tp == Item_Stone_Type.NONE)
        {
            mTetil.text = (Helpers.instance.GetLanguageString(30015));
        }
        else
        {
            mTetil.text = (Helpers.instance.GetStoneTypeName(tp, true));
        }

        // All buttons take the unselected sprite and colour first, then only the sender gets the
        // selected look.
        m_typebtns.ForEach(delegate(GameObject x)
        {
            x.transform.FindChild("Background").GetComponent<UISprite>().spriteName = TYPE_BTN_NOCHOOSE;
            x.transform.FindChild("Background").GetComponent<UISprite>().MakePixelPerfect();
            x.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(246 / 255f, 155 / 255f, 121 / 255f, 255f);
        });
        sender.transform.FindChild("Background").GetComponent<UISprite>().spriteName = TYPE_BTN_CHOOSE;
        sender.transform.FindChild("Background").GetComponent<UISprite>().MakePixelPerfect();
        sender.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(226 / 255f, 226 / 255f, 226 / 255f, 255f);

        SetToggle(tp);

        // Flips the visibility of the type list, so picking a type from the open list closes it.
        ScreenBtnCallBack(null);//Change close typelist
    }

    public void ScreenBtnCallBack(GameObject sender)
    {
        mTypeObj.SetActive(!mTypeObj.activeSelf);
    }

    /// <summary>
    /// Creates twelve filter buttons for values 0 to 11, selects "all", then adds BoxInitNum empty
    /// boxes to the grid.
    /// </summary>
    void InitBoxTypeBtn()
    {
        for (int i = 0; i < 12; i++)
        {
            GameObject _obj = GameObject.Instantiate(mTypeBtn.gameObject) as GameObject;
            UILabel _label = _obj.transform.FindChild("Label").GetComponent<UILabel>();
            if (i.Equals(0))
            {
                _label.text = (Helpers.instance.GetLanguageString(30015));
            }
            else
            {
                _label.text = (Helpers.instance.GetStoneTypeName((Item_Stone_Type)i, true));
            }

            _obj.name = (Enum.GetName(typeof(Item_Stone_Type), i));

            _obj.transform.parent = mTypesGrid.transform;
            _obj.transform.localPosition = Vector3.zero;
            _obj.transform.localScale = Vector3.one;
            _obj.SetActive(true);

            m_typebtns.Add(_obj);
        }

        //default is all
        TypeBtnCallBack(m_typebtns[0]);

        mTypesGrid.repositionNow = true;

        // The default selection just above ran SetToggle while the pool was empty and created one
        // box per gem there; these BoxInitNum empty boxes are added after them.
        for (int i = 0; i < BoxInitNum; i++)
        {
            GameObject _obj = GameObject.Instantiate(mBox.gameObject) as GameObject;
            _obj.SetActive(true);

            _obj.transform.parent = mGemsGrid.transform;
            _obj.transform.localPosition = Vector3.zero;
            _obj.transform.localScale = Vector3.one;

            GemCompoundItem _script = _obj.GetComponent<GemCompoundItem>();
            _script.SetData(null);

            m_boxs.Add(_script);
        }

        mGemsGrid.repositionNow = true;
    }

    /// <summary>
    /// b true clears the selection first, so SetToggle auto-selects, then resets to "all", closes
    /// the type list and scrolls the grid back to its start. b false rebuilds the list under the
    /// same filter from fresh package data.
    /// </summary>
    void Recaver(bool b)
    {
        if (b)
        {
            CurrentItem = null;
            TypeBtnCallBack(m_typebtns[0]);
            mTypeObj.SetActive(false);

            mGems.clipOffset = Vector2.zero;
            mGems.transform.localPosition = BoxPanelPos;
            // A SpringPanel, if present, also gets the start position as its target so that it
            // springs there.
            SpringPanel sp = mGems.transform.GetComponent<SpringPanel>();
            if (sp != null)
            {
                sp.target = BoxPanelPos;
            }
        }
        else
        {
            SetToggle(CurrentType);
        }
    }

    /// <summary>
    /// Rebuilds the list for one type: NONE takes every gem item in the package, any other type
    /// takes only gems whose detailtype equals its value.
    /// </summary>
    void SetToggle(Item_Stone_Type _type)
    {
        CurrentType = _type;
        
        List<Item> _items = GameGlobalData.instance.playerData.m_items.GetPackageTypeItem(ITEM_TYPE.GEM_ITEM);
        SortGemList = new List<Item>();
        for (int i = 0; i < _items.Count; i++)
        {
            if (_type.Equals(Item_Stone_Type.NONE))
            {
                SortGemList.Add(_items[i]);
            }
            else
            {
                if (_items[i].detailtype.Equals((int)_type))
                {
                    SortGemList.Add(_items[i]);
                }
            }
        }
        SortGemList.Sort(new Comparison<Item>(Comparison));

        // Every box is emptied first, so boxes past the end of the new list show nothing.
        m_boxs.ForEach(delegate(GemCompoundItem x)
        {
            x.SetData(null);
        });

        for (int j = 0; j < SortGemList.Count; j++)
        {
            if (j < m_boxs.Count)
            {
                m_boxs[j].SetData(SortGemList[j]);
            }
            else
            {
                //add new
                GameObject _obj = GameObject.Instantiate(mBox.gameObject) as GameObject;
                _obj.SetActive(true);

                _obj.transform.parent = mGemsGrid.transform;
                _obj.transform.localPosition = Vector3.zero;
                _obj.transform.localScale = Vector3.one;

                GemCompoundItem _script = _obj.GetComponent<GemCompoundItem>();
                _script.SetData(SortGemList[j]);

                m_boxs.Add(_script);
            }
        }

        mGemsGrid.repositionNow = true;

        // The selection is reloaded by ID; it becomes null when the stack is gone from the
        // package.
        if (CurrentItem != null)
        {
            CurrentItem = GameGlobalData.instance.playerData.m_items.GetPackageItemByID(CurrentItem.ID);
        }

        // The selection is kept only while it has three or more pieces; its box is found by ID and
        // highlighted directly, without raising GemCompoundItemChange.
        if (CurrentItem != null && CurrentItem.number >= 3)
        {
            GemCompoundItem _item = m_boxs.Find(delegate(GemCompoundItem x)
            {
                return x.m_Item != null && x.m_Item.ID.Equals(CurrentItem.ID);
            });

            if (_item != null)
            {
                GemCompoundChooseChange(_item);
            }
        }
        else
        {
            // Auto-select walks the sorted list and takes the first stack with three or more
            // pieces and EquipLevel under 10; reaching a stack with fewer than three ends the
            // search.
            for (int i = 0; i < SortGemList.Count; i++)
            {
                if (SortGemList[i] != null)
                {
                    if (SortGemList[i].number >= 3 && SortGemList[i].EquipLevel < 10)
                    {
                        UIEventManager.instance.OnEvent<Item>(UIEventEnum.GemCompoundItemChange, SortGemList[i]);
                        // m_boxs[i] holds SortGemList[i] because the boxes were filled in list
                        // order.
                        UIEventManager.instance.OnEvent<GemCompoundItem>(UIEventEnum.GemCompoundChooseChange, m_boxs[i]);
                        return;
                    }
                    else
                    {
                        if (SortGemList[i].number < 3)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    break;
                }
            }

            // With nothing chosen the highlight is hidden, but CurrentItem keeps its value.
            GemCompoundChooseChange(null);
        }

    }
    /// <summary>
    /// Sorts descending on CanComponentGem, then detailtype, EquipLevel and number, because each
    /// step compares t1 to t0; e.g. two gems of the same type at levels 3 and 5 put level 5 first.
    /// </summary>
    int Comparison(Item t0, Item t1)
    {
        if (t0.CanComponentGem != t1.CanComponentGem)
        {
            return t1.CanComponentGem.CompareTo(t0.CanComponentGem);
        }
        else if (t0.detailtype != t1.detailtype)
        {
            return t1.detailtype.CompareTo(t0.detailtype);
        }
        else if (t0.EquipLevel != t1.EquipLevel)
        {
            return t1.EquipLevel.CompareTo(t0.EquipLevel);
        }
        else if (t0.number != t1.number)
        {
            return t1.number.CompareTo(t0.number);
        }
        else
        {
            return 0;
        }
    }

    void OneKeyCallBack()
    {
        // Only posts a message, and only when nothing is selected or the selection has fewer than
        // three pieces.
        if (CurrentItem == null || CurrentItem.number < 3)
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, (Helpers.instance.GetLanguageString(950176)));
            return;
        }
    }

    /// <summary>
    /// Moves the highlight by making it a child of the chosen box at local origin; null just hides
    /// it.
    /// </summary>
    void GemCompoundChooseChange(GemCompoundItem item)
    {
        if (item == null)
        {
            mChoose.SetActive(false);
        }
        else
        {
            CurrentItem = item.m_Item;

            mChoose.SetActive(true);
            mChoose.transform.parent = item.gameObject.transform;
            mChoose.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    
}
