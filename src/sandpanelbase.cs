/*
 * Base for sandcastle sub-panels: OnInit stores the owner, and OnShow activates the panel and
 * makes it the owner's curPanel.
 */
using UnityEngine;

public class sandpanelbase : MonoBehaviour {

    [HideInInspector]
	public UISandcastle m_sandBase;

	public virtual void OnInit(UISandcastle _sand)
	{
		m_sandBase = _sand;
	}

	public virtual void OnShow()
	{
		gameObject.SetActive(true);
		m_sandBase.curPanel = this;
	}

	public virtual void OnHide()
	{
		gameObject.SetActive(false);
	}
}
