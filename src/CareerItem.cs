/*
 * A selectable career entry on the role creation screen. Clicking it broadcasts Create_Career with
 * itself. CreateRole then disables the chosen entry and restores the previous one.
 */
using UnityEngine;

//职业，选择界面
public class CareerItem : MonoBehaviour
{
	[SerializeField]
	private UIButton m_button;

	[SerializeField]
	private GameObject m_normal;

	[SerializeField]
	private GameObject m_disabled;
	
	[SerializeField]
	private CommonEnum.Career_Type m_career = CommonEnum.Career_Type.Warrior;

	public CommonEnum.Career_Type career
	{
		get
		{
			return m_career;
		}
	}

	public void Init()
	{
		Normal();
	}

	public void ButtonOnClick()
	{
		SingleInstance.SingleInstance<UILoginBroadcastEvent>.instance.OnEvent<CareerItem>(LoginBroadcast.Create_Career, this);
	}

	/// <summary>
	/// Normal and Disabled switch the two visuals as a pair and set the button to match.
	/// </summary>
	public void Normal()
	{
		m_normal.SetActive(true);
		m_disabled.SetActive(false);
		m_button.isEnabled = true;
	}

	public void Disabled()
	{
		m_normal.SetActive(false);
		m_disabled.SetActive(true);
		m_button.isEnabled = false;
	}
}
