/*
 * Task panel with three tabs (main, branch and daily) that lists tasks from TaskManager into a
 * fixed set of MainTaskItem rows. Selecting a tab sets m_CurrentType and calls Refresh. Refresh
 * fills the rows, scrolls the panel so the last filled row fits, and shows the branch and daily
 * tabs only when they have tasks. Task broadcasts trigger Refresh or a per-row count update, and
 * two route events are forwarded to TaskAutoRoute.
 */
using UnityEngine;
using System.Collections.Generic;
using CommonEnum;

public class MissionInterFace : MonoBehaviour
{
    [SerializeField]
    private UIPanel m_panel;
    /// <summary>
    /// Fixed rows; tasks beyond its length are not shown.
    /// </summary>
    [SerializeField]
    private MainTaskItem[] m_list;

    [SerializeField]
    protected UIToggle m_Main;

    [SerializeField]
    protected UIToggle m_Branch;

    [SerializeField]
    protected UIToggle m_Everyday;

    [SerializeField]
    private UnityEngine.GameObject m_MainObject;

    [SerializeField]
    private UnityEngine.GameObject m_BranchObject;

    [SerializeField]
    private UnityEngine.GameObject m_EverydayObject;

    /// <summary>
    /// Tab whose tasks fill the rows; changed only by SetToggle.
    /// </summary>
    private Task_Type m_CurrentType = Task_Type.Main;

    private void Awake()
    {
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent(TaskBroadcast.TaskListChange, new System.Action(this.Refresh));
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.AddEvent<Task>(TaskBroadcast.TargetNumberChange, new System.Action<Task>(TargetNumberChange));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.TaskFindWayBreakOff, new System.Action(SingleInstance.SingleInstance<TaskAutoRoute>.instance.AutoRouteBreak));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.TaskFindWayFinish, new System.Action(SingleInstance.SingleInstance<TaskAutoRoute>.instance.AutoRouteFinish));
    }

    // Use this for initialization
    private void Start()
    {
        this.Refresh();
        UIEventListener.Get(m_Main.gameObject).onClick += MainBtnCallBack;
        UIEventListener.Get(m_Branch.gameObject).onClick += BranchBtnCallBack;
        UIEventListener.Get(m_Everyday.gameObject).onClick += EverydayBtnCallBack;
        // Selecting the main tab runs Refresh a second time, after the call above.
        MainBtnCallBack(m_Main.gameObject);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent(TaskBroadcast.TaskListChange, new System.Action(this.Refresh));
        SingleInstance.SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent<Task>(TaskBroadcast.TargetNumberChange, new System.Action<Task>(TargetNumberChange));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.TaskFindWayBreakOff, new System.Action(SingleInstance.SingleInstance<TaskAutoRoute>.instance.AutoRouteBreak));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.TaskFindWayFinish, new System.Action(SingleInstance.SingleInstance<TaskAutoRoute>.instance.AutoRouteFinish));
        UIEventListener.Get(m_Main.gameObject).onClick -= MainBtnCallBack;
        UIEventListener.Get(m_Branch.gameObject).onClick -= BranchBtnCallBack;
        UIEventListener.Get(m_Everyday.gameObject).onClick -= EverydayBtnCallBack;
    }

    /// <summary>
    /// ContextMenu lets Refresh be run from the component's Inspector menu.
    /// </summary>
    [ContextMenu("Exe")]
    private void Refresh()
    {
        List<Task> _list = SetTypeList(m_CurrentType);
        // Number of filled rows: the smaller of the task count and the row count.
        int count = _list.Count >= m_list.Length ? m_list.Length : _list.Count;
        if (count > 0)
        {
            MainTaskItem item = m_list[count - 1];
            // How far the bottom of the last filled row (negated y plus collider height) extends
            // past 98% of the panel height. Example: a row at y -500 with collider height 100 and
            // panel height 400 gives 600 - 392 = 208, so the panel springs up by 208.
            float heigth = (item.transform.localPosition.y * -1f + item.collider.size.y) - m_panel.height * 0.98f;
            SpringPanel springPanel = m_panel.GetComponent<SpringPanel>();
            if (springPanel != null && heigth > 0)
            {
                // Springs only when the panel's local y is at least the row's negated y, so that
                // _t is zero or less.
                float _t = item.transform.localPosition.y * -1f - m_panel.transform.localPosition.y;
                if (_t <= 0)
                {
                    springPanel.target = Vector3.up * heigth;
                    springPanel.enabled = true;
                }
            }
            else if (springPanel != null)
            {
                springPanel.target = Vector3.zero;
                springPanel.enabled = true;
            }
        }


        // Reuses the returned list, which GetTypeList clears. Here the list is only counted, to
        // decide tab visibility.
        GetTypeList(Task_Type.Feeder, ref _list);
        m_BranchObject.SetActive(_list.Count > 0);
        GetTypeList(Task_Type.Daily, ref _list);
        m_EverydayObject.SetActive(_list.Count > 0);
    }

    /// <summary>
    /// Forwarded to every row, including reset ones.
    /// </summary>
    private void TargetNumberChange(Task task)
    {
        for (int i = 0; i < m_list.Length; i++)
        {
            m_list[i].Change(task);
        }
    }

    private void MainBtnCallBack(GameObject sender)
    {
        SetToggle(this.m_Main);
    }


    private void BranchBtnCallBack(GameObject sender)
    {
        SetToggle(this.m_Branch);
    }


    private void EverydayBtnCallBack(GameObject sender)
    {
        SetToggle(this.m_Everyday);
    }

    private void SetToggle(UIToggle toggle)
    {

        // Every tab's Background child is shown, then hidden on the chosen one. Each toggle needs
        // a child named Background, since FindChild returns null otherwise.
        this.m_Main.transform.FindChild("Background").gameObject.SetActive(true);
        this.m_Branch.transform.FindChild("Background").gameObject.SetActive(true);
        this.m_Everyday.transform.FindChild("Background").gameObject.SetActive(true);


        toggle.transform.FindChild("Background").gameObject.SetActive(false);

        // Tabs are matched by GameObject name, so the three toggles need distinct names.
        if (this.m_Main.name.Equals(toggle.name))
        {
            this.m_Main.Set(true);
            m_CurrentType = Task_Type.Main;
            Refresh();
        }
        else if (this.m_Branch.name.Equals(toggle.name))
        {
            this.m_Branch.Set(true);
            m_CurrentType = Task_Type.Feeder;
            Refresh();
        }
        else if (this.m_Everyday.name.Equals(toggle.name))
        {
            this.m_Everyday.Set(true);
            m_CurrentType = Task_Type.Daily;
            Refresh();
        }
    }

    /// <summary>
    /// Fills the caller's list in place: tasks of the type from getList first, then from
    /// getCanList.
    /// </summary>
    private void GetTypeList(Task_Type type, ref List<Task> list)
    {
        List<Task> complete = SingleInstance.SingleInstance<TaskManager>.instance.getList;
        List<Task> can = SingleInstance.SingleInstance<TaskManager>.instance.getCanList;

        list.Clear();
        foreach (Task task in complete)
        {
            if (task.taskMainType.Equals(type))
            {
                list.Add(task);
            }
        }
        foreach (Task task in can)
        {
            if (task.taskMainType.Equals(type))
            {
                list.Add(task);
            }
        }
    }

    private List<Task> SetTypeList(Task_Type _type)
    {
        List<Task> complete = SingleInstance.SingleInstance<TaskManager>.instance.getList;
        List<Task> can = SingleInstance.SingleInstance<TaskManager>.instance.getCanList;

        List<Task> type_List = new List<Task>();

        complete.ForEach((x) => { if (x.taskMainType.Equals(_type)) type_List.Add(x); });
        can.ForEach((x) => { if (x.taskMainType.Equals(_type)) type_List.Add(x); });

        // Passed to every row: the first task of getList when it is a Main task, else null,
        // including when getList is empty.
        Task newTask = complete.Count <= 0 ? null : complete[0].taskMainType.Equals(Task_Type.Main) ? complete[0] : null;

        // Rows past the filtered count are reset.
        for (int i = 0; i < m_list.Length; i++)
        {
            if (i < type_List.Count)
                m_list[i].Init(type_List[i], newTask);
            else
                m_list[i].Reset();
        }
        return type_List;
    }
}
