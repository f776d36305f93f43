/*
 * One entry in the notice list: Init binds a NoticeData and sets its title and badge. Normal and
 * Disabled switch between the clickable and selected look, and a click is raised as
 * BLL_UI_NoticeClick for Notice to handle.
 */
using SingleInstance;
using UnityEngine;

public class NoticeItem : MonoBehaviour
{
	[SerializeField]
	private UIButton m_button;

	[SerializeField]
	private UILabel m_title;

	[SerializeField]
	private GameObject m_new;

	[SerializeField]
	private GameObject m_hot;

	private NoticeData m_data;

	public NoticeData data
	{
		get
		{
			return this.m_data;
		}
	}

	public void Init(NoticeData data)
	{
		base.gameObject.SetActive(true);
		this.m_data = data;
		// With null data the item is shown but keeps its previous title, badges and button look.
		if (this.m_data != null)
		{
			this.m_title.text = this.m_data.title;
			NoticeState_Type state = this.m_data.state;
			if (state != NoticeState_Type.Normal)
			{
				if (state != NoticeState_Type.NEW)
				{
					// A state other than Normal, NEW or HOT leaves both badges as they were.
					if (state == NoticeState_Type.HOT)
					{
						this.m_new.SetActive(false);
						this.m_hot.SetActive(true);
					}
				}
				else
				{
					this.m_new.SetActive(true);
					this.m_hot.SetActive(false);
				}
			}
			else
			{
				this.m_new.SetActive(false);
				this.m_hot.SetActive(false);
			}
			this.Normal();
		}
	}

	public void Reset()
	{
		base.gameObject.SetActive(false);
	}

	public void Normal()
	{
		this.m_button.isEnabled = true;
		this.m_title.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
	}

	public void Disabled()
	{
		this.m_button.isEnabled = false;
		this.m_title.color = new Color(0.93333334f, 0.7882353f, 0.4f);
	}

	public void ButtonOnClick()
	{
		SingleInstance<UIEventManager>.instance.OnEvent<NoticeItem>(UIEventEnum.BLL_UI_NoticeClick, this);
	}
}
