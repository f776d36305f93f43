/*
 * A popup list for one title category on the title screen. SetData stores the category's title IDs
 * in order and adds one entry for each ID that has a definition. A clicked entry's numeric object
 * name indexes that ID list, and the chosen ID is broadcast as a SeleceTitleItem event. Opening
 * the popup moves its child list under this object and selects the first ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TitleItemPopList : UIPopupList {

	private const string BackNoChoose = "1fra_mingchenkuang2";
	private const string BackChoose = "1fra_mingchenkuang1";
	private const string TweenNoChoose = "1fra_landiandikuang"; 
	private const string TweenChoose = "1icon_landian";
	[SerializeField]
	protected UITable table;
	[SerializeField]
	protected UISprite back;
	[SerializeField]
	protected UISprite tween;
	[SerializeField]
	protected UILabel name;
	
	/// <summary>
	/// Title IDs in SetData order. OnItemClick indexes into this list using the entry's name.
	/// </summary>
	private List<int> m_data = new List<int> ();
	private bool   Btable = false;
	
	void Start()
	{
	}
	public override void Show ()
	{
		// Clears the current value before the base popup builds its child.
		value = string.Empty;
		base.Show ();
		if (Child != null) {
			Child.transform.parent = transform;
			// Nests the opened list under this object, 15 units lower, and makes its entries
			// draggable for scrolling.
			Child.transform.localPosition -= new Vector3 (0,15,0);
			IsCloseUse = false;
			Btable = true;
			LabelList.ForEach(x => {
				x.gameObject.AddComponent<UIDragScrollView>();
			});
			// Opening the popup selects the category's first title.
			SingleInstance.SingleInstance<UIEventManager> .instance .OnEvent<int> (UIEventEnum.SeleceTitleItem,m_data[0]);
		}
	}

	public override void OnClick ()
	{
		if (Child == null) {
			base.OnClick();
			SetTween (true);
		} else {
			Close ();
			Btable = false;
			SetTween (false);
		}
	}
	
	public override void OnItemPress (GameObject go, bool isPressed)
	{
		base.OnItemPress (go, isPressed);
	}
	
	public override void OnSelect (bool isSelected)
	{
	}
	
	public override void OnItemClick (GameObject go)
	{
		int index = 0;
		// A non-numeric or out-of-range entry name is ignored.
		if( int.TryParse(go.name,out index)&&index<m_data.Count)
		{
			SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.SeleceTitleItem,m_data[index]);
		}
	}
	
	void FixedUpdate()
	{
		// Repositions the table for about 0.2 seconds after the list opens (Btable true with a
		// child) or closes (Btable false with no child). The coroutine then flips Btable so that
		// neither branch matches and repositioning stops.
		if (Btable &&Child != null) {
			table.repositionNow = true;
			StartCoroutine(Table(false));
		} else if (!Btable && Child == null) {
			table.repositionNow = true;
			StartCoroutine(Table(true));
		}
	}
	
	private IEnumerator Table(bool b)
	{
		yield return new WaitForSeconds (0.2f);
		Btable = b;
	}
	
	/// <summary>
	/// Switches the frame, marker and name color between the chosen and unchosen looks.
	/// </summary>
	public void SetTween(bool b)
	{
		if (b) {
			back.spriteName = BackChoose;
			tween.spriteName = TweenChoose;
			name.color = Define.LabChoose;
		} else {
			back.spriteName = BackNoChoose;
			tween.spriteName = TweenNoChoose;
			name.color = Define.LabNoChoose;
		}
		tween.MakePixelPerfect ();
	}
	
	public void SetData(string _name,List<int> _list)
	{
		name.text = _name;
		m_data.Clear ();
		_list.ForEach (x => {
			m_data.Add(x);
			TitleDef tData = SingleInstance.SingleInstance<TitleDefManager>.instance.GetDataByID(x);
			if(tData!=null)
			{
				AddItem( SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(tData.m_name));
			}
		});
	}
}
