/*
 * Shows one task in a detail list: its name, description and status, plus a coloured progress
 * suffix built with NGUI colour tags for counting and hand-in tasks. Init fills everything and
 * shows the row, Change rebuilds the description and suffix when the given task is this row's, and
 * Reset hides the row. SetState maps the task state to a status text, and Normal and Disable
 * toggle the selection effect. A click broadcasts the row as a TaskItemOnClick event.
 */
using UnityEngine;
using CommonEnum;

public class TaskItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_taskNameDes;
    [SerializeField]
    private UILabel m_taskName;
    [SerializeField]
    private UILabel m_taskContentDes;
    [SerializeField]
    private UILabel m_taskContent;
    [SerializeField]
    private GameObject m_effect;
    [SerializeField]
    private UILabel m_accessState;

	private Task m_data;

	public Task task
	{
		get { return m_data; }
	}

	/// <summary>
	/// The fixed captions are set once in Start, apart from the per-task data that Init writes.
	/// </summary>
	private void Start()
	{
		m_taskNameDes.text = Helpers.Language(930209);
		m_taskContentDes.text = Helpers.Language(11109);
	}

    #region 初始化
    public void Init(Task data)
    {
        m_data = data;
        if (m_data != null)
        {
            m_taskName.text = m_data.taskName;
			m_taskContent.text = m_data.taskDescription;
			// SetState reads m_data.taskState, so it may only run once m_data is set and non-null.
			SetState();
			Normal();
            // The description is written first and the suffix appended to it: the target in one
            // colour tag, then e.g. "3/10" in one tag when the task can complete and in another
            // tag otherwise. These kinds read taskTarget, so it must be set for them.
            switch (m_data.taskType)
            {
                case Task_Detail_Type.Kill:
                case Task_Detail_Type.Collection:
                case Task_Detail_Type.Pick:
                case Task_Detail_Type.Upgrade:
                case Task_Detail_Type.EquipmentKit:
                    m_taskContent.text += string.Format("  [0f89e8]{0}[-] ", m_data.taskTarget.Target());
                    if (m_data.taskState == TaskState.TaskCanComplete)
                        m_taskContent.text += string.Format("[09e127]{0}/{1}[-] ", m_data.taskTarget.Number(), m_data.taskTarget.Count());
                    else
                        m_taskContent.text += string.Format("[d71212]{0}/{1}[-] ", m_data.taskTarget.Number(), m_data.taskTarget.Count());
					break;
					// Hand-in tasks show the required count as "*N" instead of a progress
					// fraction.
					case Task_Detail_Type.TurnItemIn:
	                    m_taskContent.text += string.Format("  [0f89e8]{0}[-] ", m_data.taskTarget.Target());
	                    if (m_data.taskState == TaskState.TaskCanComplete)
		                    m_taskContent.text += string.Format("[09e127]*{0}[-] ", m_data.taskTarget.Count());
	                    else
		                    m_taskContent.text += string.Format("[d71212]*{0}[-] ", m_data.taskTarget.Count());
		                break;
            }
        }
		gameObject.SetActive(true);
    }
    #endregion
	#region 2重置
	public void Reset()
	{
		m_data = null;
		gameObject.SetActive(false);
	}
	#endregion

    #region 3状态
    public void SetState()
    {
        // States without a case leave the label text unchanged.
        switch (m_data.taskState)
        {
            case TaskState.TaskCanGet:
                m_accessState.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11104);
				break;

            case TaskState.TaskGoing:
                m_accessState.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11103);
				break;

            case TaskState.TaskCanComplete:
                m_accessState.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(11105);
                break;
        }
    }
    #endregion

    #region 4选择
    public void Normal()
	{
		m_effect.SetActive(false);
	}

	public void Disable()
	{
		m_effect.SetActive(true);
	}
	/// <summary>
	/// 点击触发事件
	/// </summary>
	public void ButtonOnClick()
	{
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.OnEvent<TaskItem>(TaskBroadcast.TaskItemOnClick, this);
	}
    #endregion

	#region 5事件
	public void Change(Task task)
	{
		// Only the row holding this exact task reacts, and nothing changes when taskTarget is
		// null.
		if (m_data != null && m_data == task)
		{
			if (m_data.taskTarget != null)
			{
				// Resetting the text to the bare description before appending stops the suffix
				// from being added twice.
				m_taskContent.text = m_data.taskDescription;
                // Only the counting kinds get a suffix on refresh; other kinds, including
                // TurnItemIn, keep the bare description. The status label isn't updated here.
                switch (m_data.taskType)
                {
                    case Task_Detail_Type.Kill:
                    case Task_Detail_Type.Collection:
                    case Task_Detail_Type.Pick:
                    case Task_Detail_Type.Upgrade:
                    case Task_Detail_Type.EquipmentKit:
						m_taskContent.text += string.Format("  [0f89e8]{0}[-] ", m_data.taskTarget.Target());
                        if (m_data.taskState == TaskState.TaskCanComplete)
                            m_taskContent.text += string.Format("[09e127]{0}/{1}[-] ", m_data.taskTarget.Number(), m_data.taskTarget.Count());
                        else
                            m_taskContent.text += string.Format("[d71212]{0}/{1}[-] ", m_data.taskTarget.Number(), m_data.taskTarget.Count());
                        break;
                }
			}
		}
	}
	#endregion
}
