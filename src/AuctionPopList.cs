/*
 * Turns an NGUI popup list into an expandable category row of the auction browse list. SetPop
 * gives it a category type and a list of detail types, adding one entry per detail type in order,
 * so entry i maps to detailType[i]. Opening, closing and picking an entry write the chosen
 * category and detail type into UAuctionData and raise Auction_Shousuo. FixedUpdate asks the
 * parent UITable to re-lay out while the list opens or closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SingleInstance;
using System;

public class AuctionPopList : UIPopupList
{
    #region INSPECTOR

    [SerializeField]
    protected UITable table = null;
    [SerializeField]
    protected UISprite back = null;
    [SerializeField]
    protected UISprite tween = null;
    [SerializeField]
    protected UILabel name = null;
    #endregion

    /// <summary>
    /// Detail type ids, in the same order as the popup entries added by SetPop.
    /// </summary>
    private List<int> detailType = new List<int>();
    #region MEMBER
    /// <summary>
    /// Set when the list opens. While it and the open state match one of FixedUpdate's two cases,
    /// the table keeps being repositioned.
    /// </summary>
    private bool Btable = false;

    private int Type ;

    private const string BackNoChoose = "1fra_mingchenkuang2";
    private const string BackChoose = "1fra_mingchenkuang1";
    private const string TweenNoChoose = "1fra_landiandikuang";
    private const string TweenChoose = "1icon_landian";
    #endregion

    /// <summary>
    /// When the base opens a child list, it is reparented under this row and lowered 15 units so
    /// the table lays it out inline, and the filter selects the whole category with detail 0. With
    /// no child list, the first detail type is picked, or 0 when there is none, and the event is
    /// raised only for type 0.
    /// </summary>
    public override void Show()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Auction_BrowsePopClick);
        value = string.Empty;
        base.Show();

        if (Child != null)
        {
            Child.transform.parent = transform;
            Child.transform.localPosition -= new Vector3(0, 15, 0);
            IsCloseUse = false;
            Btable = true;
            LabelList.ForEach(x => x.gameObject.AddComponent<UIDragScrollView>());
            SingleInstance<UAuctionData>.instance.CurrentType = Type;
            SingleInstance<UAuctionData>.instance.CurrentDetailType = 0;
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Auction_Shousuo);
        }
        else
        {
            SingleInstance<UAuctionData>.instance.CurrentType = Type;
            if (detailType != null && detailType.Count > 0)
            {
                SingleInstance<UAuctionData>.instance.CurrentDetailType = detailType[0];
            }
            else
            {
                SingleInstance<UAuctionData>.instance.CurrentDetailType = 0;
            }
            if (SingleInstance<UAuctionData>.instance.CurrentType == 0)
            {
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Auction_Shousuo);
            }
        }
    }

    /// <summary>
    /// Toggles the list. With no list open, it opens one and highlights the row; otherwise it
    /// closes the list, restores the plain look and sets both filter values to 0.
    /// </summary>
    public override void OnClick()
    {
        if (Child == null)
        {
            base.OnClick();
            SetTween(true);
        }
        else
        {
            Close();
            Btable = false;
            SetTween(false);
            SingleInstance<UAuctionData>.instance.CurrentType = 0;
            SingleInstance<UAuctionData>.instance.CurrentDetailType = 0;
        }
    }

    public override void OnItemPress(GameObject go, bool isPressed)
    {
        base.OnItemPress(go, isPressed);
    }

    /// <summary>
    /// Left empty, so selection changes from the base class have no effect here.
    /// </summary>
    public override void OnSelect(bool isSelected)
    {
    }


    /// <summary>
    /// Finds the entry matching the current value (the last one if several match, 0 if none) and
    /// uses its index to pick the detail type. detailType must therefore hold at least as many ids
    /// as there are entries.
    /// </summary>
    public override void OnItemClick(GameObject go)
    {
        SingleInstance<UAuctionData>.instance.CurrentType = Type;        
        int index = 0;
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].Equals(value))
            {
                index = i;                
            }
        }
        SingleInstance<UAuctionData>.instance.CurrentDetailType =detailType[index];
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Auction_Shousuo);
    }

    /// <summary>
    /// While open with Btable set, or closed with Btable clear, the table is repositioned every
    /// fixed step until a coroutine flips Btable 0.2 s later.
    /// </summary>
    private void FixedUpdate()
    {
        if (Btable && Child != null)
        {
            table.repositionNow = true;
            StartCoroutine(Table(false));
        }
        else if (!Btable && Child == null)
        {
            table.repositionNow = true;
            StartCoroutine(Table(true));
        }
    }

    private IEnumerator Table(bool b)
    {
        yield return new WaitForSeconds(0.2f);
        Btable = b;
    }

    public void SetTween(bool b)
    {
        if (b)
        {
            back.spriteName = BackChoose;
            tween.spriteName = TweenChoose;
        }
        else
        {
            back.spriteName = BackNoChoose;
            tween.spriteName = TweenNoChoose;
        }
        tween.MakePixelPerfect();
    }

    /// <summary>
    /// Call before the list is shown; a null or empty detail list gives a row with no entries.
    /// </summary>
    public void SetPop(int type, List<int> detailtype)
    {
        Type = type;
        detailType = detailtype;
        name.text = SingleInstance<Helpers>.instance.GetAuctionTypeString(type);

        if (detailtype != null && detailtype.Count > 0)
        {
            foreach (var item in detailtype)
            {            
                AddItem(SingleInstance<Helpers>.instance.GetAuctionTypeString(item));
            }
        }
    }
}
