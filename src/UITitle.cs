/*
 * Panel that loads the title UI resources and finds the CurrentTitle and TipsTitle children in the
 * loaded clone. It shows one of them at a time: type 1 for the title screen and type 2 for the
 * new-title tip.
 */
using UnityEngine;
using System;

public class UITitle : UIPanelBase<UIPanelControl, UIDataInfoBase> {
	private const string Name = "UITitle";
	protected CurrentTitle m_currentTitle;
	protected TipsTitle m_tipTitle;
	
	
	private bool b_init = false;
	private int s_type = 1;
	void Start()
	{
		this.name = Name;
		InitResource (Name, InitResourceOver);
	}
	
	
	private void InitResourceOver(bool b)
	{
		if (b) {
			try
			{
				m_currentTitle =  transform.FindChild("UITitle(Clone)/CurrentTitle").GetComponent<CurrentTitle>();
				m_tipTitle = transform.FindChild("UITitle(Clone)/TipTitle").GetComponent<TipsTitle>();
				// Applies the type requested before loading finished, because ShowType only stores
				// the type while the children are null.
				ShowType(s_type);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}

	/// <summary>
	/// Show always switches to the title screen.
	/// </summary>
	public override void Show ()
	{
		base.Show ();
		ShowType (1);
	}

	public override void Hide ()
	{
		base.Hide ();
		if (m_currentTitle != null) m_currentTitle.OnHide ();
		if (m_tipTitle != null) m_tipTitle.OnHide ();
	}

	public override bool IsShield ()
	{
		return true;
	}

	public void ShowType(int type)
	{
		s_type = type;
		if (s_type == 1 && m_currentTitle != null) {
			m_currentTitle.OnShow ();
			m_tipTitle.OnHide ();
		} else if( s_type == 2 && m_tipTitle != null) {
			m_tipTitle.OnShow();
			m_currentTitle.OnHide();
		}
	}
}
