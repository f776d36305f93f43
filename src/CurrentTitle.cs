/*
 * Drives the title screen. One popup per title type lists the titles, and picking one fills the
 * selected side with its attributes, icon, progress or countdown and an equip button. The other
 * side shows the equipped title with an unequip button. Data comes from shared singletons:
 * UTitleData for defined and owned titles, TitleDefManager for definitions, and MainCharacter for
 * career and current title ID. OnShow requests the owned list and redraws the equipped side, which
 * also redraws the selection. Two timer fields hold the countdowns; each is reset before it is
 * replaced and again on destroy.
 */
using System;
using UnityEngine;
using SingleInstance;
using System.Collections.Generic;
using ProtoNetWorkMessage;

public class CurrentTitle : MonoBehaviour {
	[SerializeField]
	protected UIPanel m_leftPanel;
	[SerializeField]
	protected GameObject m_Grid;
	[SerializeField]
	protected TitleItemPopList m_TitleItemPopList;
	[SerializeField]
	protected GameObject m_Attribute_Mine;
	[SerializeField]
	protected GameObject m_Attribute_Select;
	[SerializeField]
	protected UILabel m_MineGain;
	[SerializeField]
	protected UILabel m_SelectGain;
	[SerializeField]
	protected UILabel m_MineTime;
	[SerializeField]
	protected UILabel m_SeleteTime;
	[SerializeField]
	protected UILabel m_MineLabel;
	[SerializeField]
	protected UILabel m_SelectLabel;
	[SerializeField]
	protected UILabel[] m_MineAttribute;
	[SerializeField]
	protected UILabel[] m_SelectAttribute;
	[SerializeField]
	protected GameObject m_DownBtn;
	[SerializeField]
	protected GameObject m_UpBtn;
	[SerializeField]
	protected GameObject m_NoHave;
	[SerializeField]
	protected UISprite m_MineIcon;
	[SerializeField]
	protected UISprite m_SelectIcon;
	[SerializeField]
	protected UILabel m_MineIconLabel;
	[SerializeField]
	protected UILabel m_SelectIconLabel;

	/// <summary>
	/// Popups created by Init and closed and un-highlighted by Recaver.
	/// </summary>
	private List<TitleItemPopList> ItemList = new List<TitleItemPopList>();
	private bool b_init = false;
	private int m_SelectID = 0;

	private DateTime m_dt;
	private DateTime m_mydt;

	void Start()
	{
		// InitLocalTitle must run before Init, which copies LocalTitleDic to create the popups.
		// Recaver then starts the screen with no selection.
		SingleInstance.SingleInstance<UTitleData>.instance.InitLocalTitle ();
		Init ();
		Recaver();
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int> (UIEventEnum.SeleceTitleItem, SeleceTitleItem);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.UpdateMineTitle,SetMineTitleData);
	}
	void Update()
	{
	}

	void OnDestroy()
	{
		// Removes the same handlers Start added and stops both countdowns.
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int> (UIEventEnum.SeleceTitleItem, SeleceTitleItem);
		SingleInstance.SingleInstance<UIEventManager> .instance .RemoveEvent (UIEventEnum.UpdateMineTitle,SetMineTitleData);
		if (eventtime != null) {
			eventtime.Reset();
		}
		if (eventtime1 != null) {
			eventtime1.Reset();
		}
	}

	public void OnShow()
	{
		// The open request goes out first. The equipped side is drawn from whatever HaveTitleList
		// holds at this moment.
		SendOpenMsg ();
		SetMineTitleData ();
		gameObject.SetActive (true);
	}

	public void OnHide()
	{
		Recaver ();
		gameObject.SetActive (false);
	}

	public void Close()
	{
		UIManager.instance.CloseUI<UITitle> ();
	}

	public void UpBtnCallBack()
	{
		ProtoNetWorkMessage.c2gs_change_title tMsg = new ProtoNetWorkMessage.c2gs_change_title ();
		// Requests the selected title. m_SelectID is 0 until a title is picked, and again after
		// Recaver.
		tMsg.title_id = m_SelectID;
		SingleInstance.SingleInstance<MapServer>.instance.Send (tMsg, ProtoNetWorkMessage.GameCode.cmd_c2gs_change_title);
	}

	public void DownBtnCallBack()
	{
		ProtoNetWorkMessage.c2gs_change_title tMsg = new ProtoNetWorkMessage.c2gs_change_title ();
		// Sends title ID 0, the value that SetMineTitleData treats as no equipped title.
		tMsg.title_id = 0;
		SingleInstance.SingleInstance<MapServer>.instance.Send (tMsg, ProtoNetWorkMessage.GameCode.cmd_c2gs_change_title);
	}

	private void Init()
	{
		// Runs only once. Later calls keep the popups already in the grid.
		if (b_init)
			return;
		// Creates one popup clone per title type, named and labeled with that type's string and
		// given that type's title IDs.
		List<KeyValuePair<int,List<int>>> tList = new List<KeyValuePair<int,List<int>>> (SingleInstance.SingleInstance<UTitleData> .instance .LocalTitleDic);
		for (int x = 0; x < tList.Count; ++x) {
			GameObject go = Instantiate(m_TitleItemPopList.gameObject) as GameObject;
			go.name = SingleInstance.SingleInstance<Helpers>.instance.GetTitleTypeString(tList[x].Key);
			go.transform.parent = m_Grid.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.SetActive(true);
			TitleItemPopList tPopList = go.GetComponent<TitleItemPopList>();
			tPopList.SetData(SingleInstance.SingleInstance<Helpers>.instance.GetTitleTypeString(tList[x].Key),tList[x].Value);
			ItemList.Add(tPopList);
		}
		b_init = true;
	}

	private void SeleceTitleItem(int _ID)
	{
		// ID 0 means nothing is selected, which is what SetMineTitleData passes after Recaver.
		if (_ID == 0)
			return;
		m_SelectID = _ID;
		m_Attribute_Select.SetActive (true);
		m_SelectLabel.gameObject.SetActive (false);
		TitleDef tData = SingleInstance.SingleInstance<TitleDefManager> .instance .GetDataByID (_ID);
		if (tData != null) {
			if (tData.m_attribute.Equals (string.Empty)) {
				for (int x = 0; x < m_SelectAttribute.Length; ++x) {
					m_SelectAttribute [x].text = string.Empty;
				}
			} else {
				// m_attribute holds either one list or three lists, separated by ':'. Each list
				// holds 'type,amount' pairs separated by ';'. For '1,20;2,30' the first two labels
				// read '<type 1 name>: +20' and '<type 2 name>: +30', and the remaining labels are
				// cleared.
				string[] strArray = tData.m_attribute.Split(':');
				if(strArray.Length == 1)
				{
					string[] attributeList = strArray[0].Split(';');
					for(int x=0;x<m_SelectAttribute.Length;++x)
					{
						if(x<attributeList.Length)
						{
							string[] att = attributeList[x].Split(',');
							m_SelectAttribute[x].text = string.Format("{0}: +{1}",SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(int.Parse(att[0])),att[1]);
						}
						else
						{
							m_SelectAttribute[x].text = string.Empty;
						}
					}
				}
				else if(strArray.Length == 3)
				{
					// With three lists, the player's career picks one by its 1-based position:
					// career 2 reads strArray[1].
					int myCareer = SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_career;
					string[] attributeList = strArray[myCareer-1].Split(';');
					for(int x=0;x<m_SelectAttribute.Length;++x)
					{
						if(x<attributeList.Length)
						{
							string[] att = attributeList[x].Split(',');
							m_SelectAttribute[x].text = string.Format("{0}: +{1}",SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(int.Parse(att[0])),att[1]);
						}
						else
						{
							m_SelectAttribute[x].text = string.Empty;
						}
					}
				}
			}
			// A title shows either its icon sprite or, when it has no icon, its text label; the
			// other widget is cleared.
			if (tData.m_icon.Equals (string.Empty)) {
				m_SelectIcon.spriteName = string.Empty;
				m_SelectIconLabel.text = tData.m_icon_label;
			} else {
				m_SelectIcon.spriteName = tData.m_icon;
				m_SelectIconLabel.text = string.Empty;
			}
			string tstr = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(tData.m_gain_text);
			// With both placeholders the text shows progress against the goal, e.g. "{0}/{1}" with
			// value 3 and goal 10 gives "3/10". An unowned title shows a value of 0.
			if(tstr.Contains("{0}")&&tstr.Contains("{1}"))
			{
				if(SingleInstance.SingleInstance<UTitleData>.instance.HaveTitleList.ContainsKey(_ID))
					m_SelectGain.text =string.Format(tstr, SingleInstance.SingleInstance<UTitleData>.instance.HaveTitleList[_ID].value,tData.m_finish_value);
				else
					m_SelectGain.text =string.Format(tstr, 0,tData.m_finish_value);
			}
			else if(tstr.Contains("{0}"))
			{
				// A text with only {0} receives the goal value.
				m_SelectGain.text =string.Format(tstr, tData.m_finish_value);
			}
			else
			{
                m_SelectGain.text = tstr;
			}

		}
		// The equip button and timer appear only for an owned title whose value is -1 or whose
		// state is 1. Anything else, including an ID missing from HaveTitleList, shows the
		// not-owned marker.
		if (SingleInstance.SingleInstance<UTitleData>.instance.HaveTitleList.ContainsKey (_ID)) {
			if (SingleInstance.SingleInstance<UTitleData> .instance .HaveTitleList [_ID].value == -1) {
				m_UpBtn.SetActive(true);
				m_NoHave.SetActive(false);
				// The title already worn hides the equip button.
				if(SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_titleID.Equals(_ID))
				{
					m_UpBtn.SetActive(false);
				}
				// A timed title shows a countdown in place of the gain text.
				if(!tData.m_time.Equals(0))
				{
					m_SeleteTime.gameObject.SetActive(true);
					m_SelectGain.gameObject.SetActive(false);
					// Resetting first keeps a single selected-title countdown running when the
					// selection changes.
					if (eventtime != null) {
						eventtime.Reset();
					}
					// The duration is the stored time minus server time; for example, 1000 - 940
					// gives 60. The label refreshes every second.
					eventtime = SingleInstance.MonoSingleInstanceDontDestroy<SmartTimer>.instance.Subscribe(SingleInstance.SingleInstance<UTitleData>.instance.HaveTitleList [_ID].time - (long)Helpers.serverTime,
					                             false, TimeEventType.IngoreTimeScale)
						.SetIntervalTime(1f)
							.OnUpdate(x => {
							m_SeleteTime.text = TimeUtility.TimeToChineseStringForSandPush(x.surplusTimeRound);
							})
								.Start();
				}
				else
				{
					m_SeleteTime.gameObject.SetActive(false);
					m_SelectGain.gameObject.SetActive(true);
				}
			}else if(SingleInstance.SingleInstance<UTitleData>.instance.HaveTitleList[_ID].state==1)
			{
				m_UpBtn.SetActive(true);
				m_NoHave.SetActive(false);
				if(SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_titleID.Equals(_ID))
				{
					m_UpBtn.SetActive(false);
				}
				if(!tData.m_time.Equals(0))
				{
					m_SeleteTime.gameObject.SetActive(true);
					m_SelectGain.gameObject.SetActive(false);
					if (eventtime != null) {
						eventtime.Reset();
					}
					eventtime = SingleInstance.MonoSingleInstanceDontDestroy<SmartTimer>.instance.Subscribe(SingleInstance.SingleInstance<UTitleData>.instance.HaveTitleList [_ID].time - (long)Helpers.serverTime,
					                             false, TimeEventType.IngoreTimeScale)
							.SetIntervalTime(1f)
								.OnUpdate(x => {
								m_SeleteTime.text = TimeUtility.TimeToChineseStringForSandPush(x.surplusTimeRound);
							})
									.Start();
				}
				else
				{
					m_SeleteTime.gameObject.SetActive(false);
					m_SelectGain.gameObject.SetActive(true);
				}
			}
			else
			{
				m_UpBtn.SetActive(false);
				m_NoHave.SetActive(true);
				m_SeleteTime.gameObject.SetActive(false);
				m_SelectGain.gameObject.SetActive(true);
			}
		}else
		{
			m_UpBtn.SetActive(false);
			m_NoHave.SetActive(true);
			m_SeleteTime.gameObject.SetActive(false);
			m_SelectGain.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// eventtime counts down for the selected title and eventtime1 for the equipped title.
	/// </summary>
	TimeEvent eventtime;
	TimeEvent eventtime1;
	private void SetMineTitleData()
	{
		// Title ID 0 means nothing is equipped: the attribute box and unequip button hide, and the
		// placeholder label shows.
		if (SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_titleID == 0) {
			m_Attribute_Mine.SetActive(false);
			m_MineLabel.gameObject.SetActive(true);
			m_DownBtn.SetActive(false);
			
		} else {
			m_Attribute_Mine.SetActive(true);
			m_MineLabel.gameObject.SetActive(false);
			m_DownBtn.SetActive(true);
			// The equipped title's icon, attributes and gain text follow the same parsing rules as
			// the selected side.
			TitleDef tData = SingleInstance.SingleInstance<TitleDefManager> .instance .GetDataByID (SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_titleID);
			if (tData != null)
			{
				if (tData.m_icon.Equals (string.Empty)) {
					m_MineIcon.spriteName = string.Empty;
					m_MineIconLabel.text = tData.m_icon_label;
				} else {
					m_MineIcon.spriteName = tData.m_icon;
					m_MineIconLabel.text = string.Empty;
				}
				if (tData.m_attribute.Equals (string.Empty)) {
					for (int x = 0; x < m_SelectAttribute.Length; ++x) {
						m_MineAttribute [x].text = string.Empty;
					}
				} else {
					string[] strArray = tData.m_attribute.Split(':');
					if(strArray.Length == 1)
					{
						string[] attributeList = strArray[0].Split(';');
						for(int x=0;x<m_MineAttribute.Length;++x)
						{
							if(x<attributeList.Length)
							{
								string[] att = attributeList[x].Split(',');
								m_MineAttribute[x].text = string.Format("{0}: +{1}",SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(int.Parse(att[0])),att[1]);
							}
							else
							{
								m_MineAttribute[x].text = string.Empty;
							}
						}
					}
					else if(strArray.Length == 3)
					{
						int myCareer = SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_career;
						string[] attributeList = strArray[myCareer-1].Split(';');
						for(int x=0;x<m_MineAttribute.Length;++x)
						{
							if(x<attributeList.Length)
							{
								string[] att = attributeList[x].Split(',');
								m_MineAttribute[x].text = string.Format("{0}: +{1}",SingleInstance.SingleInstance<Helpers>.instance.GetAttributeStringByType(int.Parse(att[0])),att[1]);
							}
							else
							{
								m_MineAttribute[x].text = string.Empty;
							}
						}
					}
				}

				string tstr = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(tData.m_gain_text);
				if(tstr.Contains("{0}")&&tstr.Contains("{1}"))
				{
					m_MineGain.text =string.Format(tstr, SingleInstance.SingleInstance<UTitleData>.instance.HaveTitleList[SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_titleID].value,tData.m_finish_value);
				}
				else if(tstr.Contains("{0}"))
				{
					m_MineGain.text =string.Format(tstr, tData.m_finish_value);
				}
				else
				{
					m_MineGain.text = tstr ;
				}
				// The countdown starts only when the equipped ID is present in HaveTitleList.
				if(!tData.m_time.Equals(0))
				{
					m_MineTime.gameObject.SetActive(true);
					m_MineGain.gameObject.SetActive(false);
					if (eventtime1 != null) {
						eventtime1.Reset();
					}
					if(SingleInstance.SingleInstance<UTitleData>.instance.HaveTitleList.ContainsKey( tData.m_id))
					{
						eventtime1 = SingleInstance.MonoSingleInstanceDontDestroy<SmartTimer>.instance.Subscribe(SingleInstance.SingleInstance<UTitleData>.instance.HaveTitleList[tData.m_id].time - (long)Helpers.serverTime,
					                                 false, TimeEventType.IngoreTimeScale)
							.SetIntervalTime(1f)
								.OnUpdate(x => {
								m_MineTime.text = TimeUtility.TimeToChineseStringForSandPush(x.surplusTimeRound);
							})
										.Start();
						}
				}
				else
				{
					m_MineTime.gameObject.SetActive(false);
					m_MineGain.gameObject.SetActive(true);
				}
			}
		}
		 // Redraws the selected side too, because its equip button depends on which title is now
		 // equipped.
		 SeleceTitleItem (m_SelectID);
	}

	/// <summary>
	/// Clears the selection, hides the selected attribute box and equip button, and closes and
	/// un-highlights every popup.
	/// </summary>
	private void Recaver()
	{
		m_Attribute_Select.SetActive (false);
		m_SelectLabel.gameObject.SetActive (true);
		m_UpBtn.SetActive (false);
        m_SelectID = 0;
		ItemList.ForEach (x => {
			x.Close();
			x.SetTween(false);
		});
	}

	private void SendOpenMsg()
	{
		ProtoNetWorkMessage.c2gs_open_title tMsg = new ProtoNetWorkMessage.c2gs_open_title ();
		SingleInstance.SingleInstance<MapServer>.instance.Send (tMsg, ProtoNetWorkMessage.GameCode.cmd_c2gs_open_title);
	}

}
