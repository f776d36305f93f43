/*
 * Shows one task as a row in a task list. Init fills the type, name, summary, progress and status
 * labels from a Task, and decides whether the row is highlighted as selected. All rows share the
 * selection through two static fields: the selected row and the selected Task. ButtonOnClick moves
 * the highlight from the previously selected row to this one and then calls Process on the task.
 * Change refreshes progress and status when the given task is this row's task, and Reset hides the
 * row and drops its task so the row can be reused.
 */
using UnityEngine;
using CommonEnum;

public class MainTaskItem : MonoBehaviour {

	[SerializeField]
	private UIButton m_button;
	[SerializeField]
	private UILabel m_taskType;
	[SerializeField]
	private UILabel m_taskName;
	[SerializeField]
	private UILabel m_target;
	[SerializeField]
	private UILabel m_number;
	[SerializeField]
	private UILabel m_sign;
	[SerializeField]
	private GameObject m_effect;
	[SerializeField]
	private BoxCollider m_box;

	/// <summary>
	/// Null until Init runs and set back to null by Reset; Change and the selection checks compare
	/// against it by reference.
	/// </summary>
	private Task m_data;

	public BoxCollider collider {
		get{ return m_box; }
	}

	/// <summary>
	/// 选择的任务集合
	/// </summary>
	private static MainTaskItem m_select;
	/// <summary>
	/// 选择的任务
	/// </summary>
	private static Task m_selectTask;

	/// <summary>
	/// The type of the current task.
	/// </summary>
	public Task_Type CurrentType;

	#region 1初始化
	/// <summary>
	/// Clears the shared selected task whenever any row wakes, so a freshly built list starts with
	/// no selection until Init supplies one.
	/// </summary>
	private void Awake()
	{
		m_selectTask = null;
	}

	public void Init(Task data, Task mainTask = null)
	{
		m_data = data;
		if (m_data != null)
		{
			// The main type sets the type label first; the secondary type switch below overwrites
			// it for faction and offer tasks.
			switch (m_data.taskMainType)
			{
				case Task_Type.Main:
					m_taskType.text = Helpers.Language(920220);
					break;
				case Task_Type.Feeder:
					m_taskType.text = Helpers.Language(920221);
					break;
				case Task_Type.Daily:
					m_taskType.text = Helpers.Language(920222);
					break;
			}

			switch (m_data.taskSecondType)
			{
				case Task_Second_Type.FactionUsual:
				case Task_Second_Type.FactionLoop:
					m_taskType.text = Helpers.Language(920223);
					break;
				case Task_Second_Type.Offer:
					m_taskType.text = Helpers.Language(920224);
					break;
			}

			CurrentType = m_data.taskMainType;
			m_taskName.text = m_data.taskName;
			// The summary text marks line breaks with a literal "/n", which is turned into a real
			// newline here.
			m_target.text = Helpers.Language(m_data.def.m_simpleDes).Replace("/n", "\n");
			if (m_data.taskTarget != null)
			{
				// Counting kinds show Number and Count through the format string from language id
				// 11120; TurnItemIn shows only the required count as "*N"; other kinds leave the
				// label empty.
				switch (m_data.taskType)
				{
					case Task_Detail_Type.Kill:
					case Task_Detail_Type.Collection:
					case Task_Detail_Type.Pick:
					case Task_Detail_Type.Upgrade:
					case Task_Detail_Type.EquipmentKit:
						m_number.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11120), m_data.taskTarget.Number(), m_data.taskTarget.Count());
						break;
					case Task_Detail_Type.TurnItemIn:
						m_number.text = string.Format("*{0}", m_data.taskTarget.Count());
						break;
					default:
						m_number.text = string.Empty;
						break;
				}
				// A task that can be accepted shows text 11104 with a white sign. Any other state
				// shows 11102 in green when it can complete, and 11101 in red otherwise.
				if (m_data.taskState == TaskState.TaskCanGet)
					m_sign.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11104);
				else
					m_sign.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(m_data.taskState == TaskState.TaskCanComplete ? 11102 : 11101);
				if (m_data.taskState == TaskState.TaskCanComplete)
				{
					m_number.color = Color.green;
					m_sign.color = Color.green;
				}
				else
				{
					m_number.color = Color.red;
					if (m_data.taskState == TaskState.TaskCanGet)
						m_sign.color = Color.white;
					else
						m_sign.color = Color.red;
				}
			}
			else
			{
				m_number.text = string.Empty;
			}
		}

		gameObject.SetActive(true);
		// The shared selection is replaced only when none is set or the selected task has reached
		// TaskYetComplete, so a selection made by a click survives list rebuilds. A null mainTask
		// clears it.
		if (m_selectTask == null || m_selectTask.taskState == TaskState.TaskYetComplete)
		{
			m_selectTask = mainTask == null ? null : mainTask;
		}
		// Only the row whose task is the selected task, by reference, shows the effect and becomes
		// the selected row.
		m_effect.SetActive(m_data == m_selectTask);
		if (m_data == m_selectTask)
			m_select = this;
	}
	#endregion

	#region 2事件修改
	public void Change(Task task)
	{
		// Ignores updates for tasks this row does not show, and does nothing on rows that were
		// Reset.
		if (m_data != null && m_data == task)
		{
			if (m_data.taskTarget != null)
			{
				switch (m_data.taskType)
				{
					case Task_Detail_Type.Kill:
					case Task_Detail_Type.Collection:
					case Task_Detail_Type.Pick:
					case Task_Detail_Type.Upgrade:
					case Task_Detail_Type.EquipmentKit:
						m_number.text = string.Format(SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11120), m_data.taskTarget.Number(), m_data.taskTarget.Count());
						break;
					case Task_Detail_Type.TurnItemIn:
						m_number.text = string.Format("*{0}", m_data.taskTarget.Count());
						break;
					default:
						m_number.text = string.Empty;
						break;
				}
				// Unlike Init, there is no TaskCanGet case here: a task in that state gets text
				// 11101 in red.
				m_sign.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(m_data.taskState == TaskState.TaskCanComplete ? 11102 : 11101);
				if (m_data.taskState == TaskState.TaskCanComplete)
				{
					m_number.color = Color.green;
					m_sign.color = Color.green;
				}
				else
				{
					m_number.color = Color.red;
					m_sign.color = Color.red;
				}
				// When the task reports itself complete, the guide system is notified with the
				// task id.
				if (m_data != null && m_data.isComplete)
					UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.TriggerGuide(GuideTriggerType.FinishTask, m_data.taskId);
			}
		}
	}
	#endregion

	#region 3重置
	public void Reset()
	{
		gameObject.SetActive(false);
		m_data = null;
	}
	#endregion

	#region 4选择
	/// <summary>
	/// Clears the shared selected task as well as this row's highlight.
	/// </summary>
	public void Normal()
	{
		m_selectTask = null;
		m_effect.SetActive(false);
	}

	public void Disable()
	{
		m_selectTask = m_data;
		m_effect.SetActive(true);
	}

	/// <summary>
	/// Order matters here. The old row's Normal sets m_selectTask to null, so Disable must run
	/// after it to store this row's task.
	/// </summary>
	public void ButtonOnClick()
	{
		if (m_select != null)
		{
			m_select.Normal();
		}
		m_select = this;
		Disable();
		// Process runs on every click, even when this row was already selected.
		m_data.Process();
	}
	public static void CancelSelect()
	{
	}
	#endregion
}
