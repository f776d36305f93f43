/*
 * One slot on the role-selection screen, showing either an existing role (portrait, name, career,
 * level) or a create-new placeholder, depending on whether it holds RoleItemData. Normal and
 * Disabled pick the matching visual group, and the disabled look also turns the button off so a
 * selected slot cannot be clicked again. A click broadcasts Choie_RoleClick with this slot, which
 * ChoiceRole handles.
 */
using UnityEngine;

public class RoleItem : MonoBehaviour 
{
	[SerializeField] UIButton m_button;

	[SerializeField] GameObject m_role;
	[SerializeField] UISprite m_portrait;
	[SerializeField] GameObject m_roleNormal;
	[SerializeField] GameObject m_roleDisabled;
	[SerializeField] UILabel	m_name;
	[SerializeField] UILabel	m_career;
	[SerializeField] UILabel	m_level;

	[SerializeField] GameObject m_new;
	[SerializeField] GameObject m_newNormal;
	[SerializeField] GameObject m_newDisabled;

	RoleItemData m_data;

	public RoleItemData data
	{
		get
		{
			return m_data;
		}
	}

	public void Init(RoleItemData data)
	{
		m_data = data;
		// Normal runs after m_data is set so it picks the right visual group.
		Normal();
		if(m_data != null)
		{
			m_name.text = m_data.msg.name;
			// Language entry 20014 is used as a format template filled with the role's level.
			m_level.text = string.Format(LanguageManager.instance.GetValueById(20014), m_data.msg.level);
			// An unknown career leaves the previous career text and portrait in place.
			switch((CommonEnum.Career_Type)m_data.msg.career)
			{
				case CommonEnum.Career_Type.Warrior: m_career.text = LanguageManager.instance.GetValueById(20011); m_portrait.spriteName = "icon_zhanshizhengchang"; break;
				case CommonEnum.Career_Type.Master: m_career.text = LanguageManager.instance.GetValueById(20012); m_portrait.spriteName = "icon_fashizhengchang"; break;
				case CommonEnum.Career_Type.Taoist: m_career.text = LanguageManager.instance.GetValueById(20013); m_portrait.spriteName = "icon_daoshizhengchang"; break;
			}
			// Resizes the portrait to the native size of the sprite just chosen.
			m_portrait.MakePixelPerfect();
		}
	}

	public void ButtonOnClick()
	{
		UILoginBroadcastEvent.instance.OnEvent<RoleItem>(LoginBroadcast.Choie_RoleClick, this);
	}

	public void Normal()
	{
		if(m_data != null)
		{
			RoleNormal();
		}
		else
		{
			NewNormal();
		}
	}
	public void Disabled()
	{
		if(m_data != null)
		{
			RoleDisabled();
		}
		else
		{
			NewDisabled();
		}
	}

	private void RoleNormal()
	{
		m_role.SetActive(true);
		m_roleNormal.SetActive(true);
		m_roleDisabled.SetActive(false);
		m_new.SetActive(false);
		m_button.isEnabled = true;
	}
	private void RoleDisabled()
	{
		m_role.SetActive(true);
		m_roleNormal.SetActive(false);
		m_roleDisabled.SetActive(true);
		m_new.SetActive(false);
		m_button.isEnabled = false;
	}
	private void NewNormal()
	{
		m_role.SetActive(false);
		m_new.SetActive(true);
		m_newNormal.SetActive(true);
		m_newDisabled.SetActive(false);
		m_button.isEnabled = true;
	}
	private void NewDisabled()
	{
		m_role.SetActive(false);
		m_new.SetActive(true);
		m_newNormal.SetActive(false);
		m_newDisabled.SetActive(true);
		m_button.isEnabled = false;
	}
}
