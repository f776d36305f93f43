/*
 * Base for map-specific target panels. OnStart hides the panel, Open shows it and hides m_object
 * and a sibling named "Buttons", and Close reverses both. The leave control follows only when
 * m_isNeedLeaveButton is set.
 */
using UnityEngine;

public class TargetBase : MonoBehaviour
{
	[SerializeField]
	private CommonEnum.Map_Type m_type;

	[SerializeField]
	private Leave m_leave;

	[SerializeField]
	private GameObject m_object;

	/// <summary>
	/// Cached on the first Open or Close from a child named "Buttons" under m_object's parent; if
	/// none exists it stays null and the lookup repeats next time.
	/// </summary>
	private GameObject button;

	[SerializeField]
	private bool m_isNeedLeaveButton = true;

	public CommonEnum.Map_Type mapType
	{
		get
		{
			return m_type;
		}
	}

	public virtual void OnStart()
	{
		base.gameObject.SetActive(false);
	}

	public virtual void Open()
	{
		base.gameObject.SetActive(true);
		if (m_isNeedLeaveButton)
		{
			m_leave.OnOpen();
		}
		m_object.SetActive(false);
		if (button == null && m_object != null)
		{
			Transform transform = m_object.transform.parent.FindChild("Buttons");
			if (transform != null)
			{
				button = transform.gameObject;
			}
		}
		if (button != null)
		{
			button.SetActive(false);
		}
	}

	public virtual void Close()
	{
		base.gameObject.SetActive(false);
		if (m_isNeedLeaveButton)
		{
			m_leave.OnClose();
		}
		m_object.SetActive(true);
		if (button == null && m_object != null)
		{
			Transform transform = m_object.transform.parent.FindChild("Buttons");
			if (transform != null)
			{
				button = transform.gameObject;
			}
		}
		if (button != null)
		{
			button.SetActive(true);
		}
	}
}
