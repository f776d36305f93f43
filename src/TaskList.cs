/*
 * Builds the left-hand column of task category buttons, one per entry in m_typeList, and passes
 * the chosen category to TaskIllustrate. On the Show broadcast it preselects the category held in
 * UITask.m_type, or the first button if that isn't listed, and a TaskTypeButton broadcast switches
 * categories. Only one button is left Disabled at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using CommonEnum;

public class TaskList : MonoBehaviour
{
    /// <summary>
    /// 任务说明脚本
    /// </summary>
    [SerializeField]
    private TaskIllustrate m_illustrate;

    /// <summary>
    /// 左侧按钮表格
    /// </summary>
    [SerializeField]
    private UIGrid m_typeGrid;

    /// <summary>
    /// 按钮类型List
    /// </summary>
    [SerializeField]
    private List<Task_Second_Type> m_typeList;

    /// <summary>
    /// 左侧任务分类按钮List
    /// </summary>
    [SerializeField]
    private List<TaskButton> m_taskTypeButtonList;

    private void Awake()
    {
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<TaskButton>(TaskBroadcast.TaskTypeButton, TaskTypeButtonOnClick);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent(TaskBroadcast.Show, Show);
        // Buttons are made to match m_typeList, and button i gets type i.
        Helpers.Constitute<TaskButton>(ref m_taskTypeButtonList, m_typeList.Count, true);
        for (int i = 0; i < m_taskTypeButtonList.Count; i++)
        {
            m_taskTypeButtonList[i].Init(m_typeList[i]);
        }
        m_typeGrid.repositionNow = true;
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<TaskButton>(TaskBroadcast.TaskTypeButton, TaskTypeButtonOnClick);
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent(TaskBroadcast.Show, Show);
    }

    private void Show()
    {
        for (int i = 0; i < m_taskTypeButtonList.Count; i++)
        {
            m_taskTypeButtonList[i].Normal();
        }
        // A requested category is used once, then UITask.m_type is reset to 0, so later shows fall
        // back to the first button unless it is set again.
        int index = m_typeList.IndexOf(UITask.m_type);
        if (index >= 0)
        {
            m_taskTypeButtonList[index].Disable();
            TaskTypeButtonOnClick(m_taskTypeButtonList[index]);
            UITask.m_type = 0;
        }
        else if (m_taskTypeButtonList.Count > 0)
        {
            m_taskTypeButtonList[0].Disable();
            TaskTypeButtonOnClick(m_taskTypeButtonList[0]);
        }
    }

    /// <summary>
    /// 任务类型按钮点击事件响应
    /// </summary>
    /// <param name="orgin"></param>
    private void TaskTypeButtonOnClick(TaskButton orgin)
    {
        // All buttons go back to Normal before the clicked one is Disabled.
        for (int i = 0; i < m_taskTypeButtonList.Count; i++)
        {
            m_taskTypeButtonList[i].Normal();
        }
        if (orgin != null)
        {
            orgin.Disable();
        }
        m_illustrate.TaskTypeOnSwitch(orgin.type);
    }
}
