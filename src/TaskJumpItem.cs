/*
 * One row of the jump popup. It stores a jump definition and shows its button text. parentName
 * gives the popup title, using language id 109 when there is no definition, and a click broadcasts
 * the row as JumpTaskItemOnClick.
 */
using UnityEngine;

public class TaskJumpItem : MonoBehaviour 
{
    [SerializeField]
    private UILabel m_name;

    private Task_kdDef m_data;

    public Task_kdDef data
    {
        get { return m_data; }
    }

    public string parentName
    {
        get { return Helpers.Language(m_data == null ? 109 : m_data.m_name); }
    }

    public void Init(Task_kdDef data)
    {
        m_data = data;
        if (m_data != null)
        {
            m_name.text = Helpers.Language(m_data.m_button);
        }
    }

    public void ButtonOnClick()
    {
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.OnEvent<TaskJumpItem>(TaskBroadcast.JumpTaskItemOnClick, this);
    }
}
