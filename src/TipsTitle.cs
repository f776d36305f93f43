/*
 * Shows the most recently obtained title, NewHaveTitleID from UTitleData, as a sprite or as a text
 * label, and lets the player equip it. Equipping sends a change-title request with that ID and
 * then closes the whole UITitle panel.
 */
using System;
using UnityEngine;
using ProtoNetWorkMessage;
public class TipsTitle : MonoBehaviour {
	[SerializeField]
	protected UISprite m_titleIcon;
	[SerializeField]
	protected UILabel m_titleIconLabel;
	void Start()
	{
		
	}
	
	void Update()
	{
	}

	public void OnShow()
	{
		gameObject.SetActive (true);
		TitleDef tTitleDef = SingleInstance.SingleInstance<TitleDefManager> .instance .GetDataByID (SingleInstance.SingleInstance<UTitleData> .instance .NewHaveTitleID);
		if (tTitleDef != null) {
			// A title with no icon name shows its text label instead, and the sprite is cleared.
			if (tTitleDef.m_icon.Equals (string.Empty)) {
				m_titleIcon.spriteName = string.Empty;
				m_titleIconLabel.text = tTitleDef.m_icon_label;
			} else {
				m_titleIcon.spriteName = tTitleDef.m_icon;
				m_titleIconLabel.text = string.Empty;
			}
		}
	}
	
	public void OnHide()
	{
		gameObject.SetActive (false);
	}
	
	public void Close()
	{
		UIManager.instance.CloseUI<UITitle> ();
	}
	
	public void UseBtnCallBack()
	{
		ProtoNetWorkMessage.c2gs_change_title tMsg = new ProtoNetWorkMessage.c2gs_change_title ();
		tMsg.title_id = SingleInstance.SingleInstance<UTitleData> .instance .NewHaveTitleID;
		SingleInstance.SingleInstance<MapServer>.instance.Send (tMsg, ProtoNetWorkMessage.GameCode.cmd_c2gs_change_title);
		Close ();
	}
}
