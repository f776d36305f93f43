/*
 * Shows one task offered by an NPC as a state label and a formatted name, and broadcasts the task
 * itself when clicked. Init picks the texts with two checks: daily tasks use name format 11115 and
 * other tasks use 11114, and each kind has one state text for when the task can complete and
 * another for when it cannot. Reset hides the row and clears its task.
 */
using UnityEngine;
using CommonEnum;

public class TaskNpcItem : MonoBehaviour
{
	[SerializeField]
	private UILabel m_state;
	[SerializeField]
	private UILabel m_name;

	private Task m_data;

	public Task data
	{
		get { return m_data; }
	}

	#region 初始化
	public void Init(Task data)
	{
		m_data = data;
		if (m_data != null)
		{
			if (m_data.taskMainType == Task_Type.Daily)
			{
				// Only TaskCanComplete gets the completion text; every other state, TaskCanGet
				// included, shares the second text.
				if (m_data.taskState == TaskState.TaskCanComplete)
				{
					m_state.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11117);
					m_name.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11115), m_data.taskName);
				}
				else
				{
					m_state.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11119);
					m_name.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11115), m_data.taskName);
				}
			}
			else
			{
				if (m_data.taskState == TaskState.TaskCanComplete)
				{
					m_state.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11116);
					m_name.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11114), m_data.taskName);
				}
				else
				{
					m_state.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11118);
					m_name.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11114), m_data.taskName);
				}
			}
		}
		gameObject.SetActive(true);
	}
	#endregion

	#region 重置
	public void Reset()
	{
		m_data = null;
		gameObject.SetActive(false);
	}
	#endregion

	/// <summary>
	/// Rows without a task send nothing.
	/// </summary>
	public void ButtonOnClick()
	{
		if (m_data != null)
		{
            SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.OnEvent<Task>(TaskBroadcast.NpcTaskItemOnClick, m_data);
		}
	}
}
