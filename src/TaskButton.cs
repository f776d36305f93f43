/*
 * Drives one task category tab. Init stores the secondary task type, sets the tab label from it,
 * and resets the tab to its normal look. Normal and Disable switch between an enabled button with
 * the dot hidden and a disabled button with the dot shown, each with its own label colour. A click
 * broadcasts this tab as a TaskTypeButton event.
 */
using UnityEngine;
using CommonEnum;

public class TaskButton : MonoBehaviour
{
    [SerializeField]
    private UIButton m_button;
    [SerializeField]
    private GameObject m_dot;
    [SerializeField]
    private UILabel m_text;
    [SerializeField]
    private Color m_normal;
    [SerializeField]
    private Color m_disabled;

    /// <summary>
    /// Stays FactionLoop until Init runs.
    /// </summary>
    private Task_Second_Type m_type = Task_Second_Type.FactionLoop;

    public Task_Second_Type type
    {
        get { return m_type; }
    }

	#region 初始化
	/// <summary>
	/// 使用前必须要init
	/// </summary>
	/// <param name="type"></param>
	public void Init(Task_Second_Type type)
	{
		m_type = type;
		// Types without a case keep whatever label text the tab already had.
		switch (m_type)
		{
            case Task_Second_Type.NoramlMain:
				m_text.text = Helpers.Language(930201);
				break;

            case Task_Second_Type.NoramlFeeder:
				m_text.text = Helpers.Language(930202);
				break;

            case Task_Second_Type.NoramlDaily:
                m_text.text = Helpers.Language(70211);
				break;

			case Task_Second_Type.Stuff:
				m_text.text = Helpers.Language(930203);
				break;

			case Task_Second_Type.Offer:
				m_text.text = Helpers.Language(930204);
				break;

            case Task_Second_Type.FactionLoop:
                m_text.text = Helpers.Language(930206);
                break;
			default:
				break;
		}
        Normal();
	}
	#region NGUI 事件
	public void Normal()
	{
		m_button.isEnabled = true;
		m_dot.SetActive(false);
		m_text.color = m_normal;
	}

	/// <summary>
	/// The selected look: the button can't be clicked again, and the dot marks it.
	/// </summary>
	public void Disable()
	{
		m_button.isEnabled = false;
		m_dot.SetActive(true);
		m_text.color = m_disabled;
	}

	public void ButtonOnClick()
	{
		SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.OnEvent<TaskButton>(TaskBroadcast.TaskTypeButton, this);
	}
    #endregion
    #endregion
}
