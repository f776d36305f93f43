/*
 * Animates the task window in and out. A Show broadcast plays the tween forward. Exiting plays it
 * in reverse, hides the bottom buttons, and closes UITask through a timed task after m_time
 * seconds so the reverse tween can play first.
 */
using UnityEngine;
using UnityCommon.EventTools;
using UnityCommon;
using SingleInstance;

public class TaskPanel : MonoBehaviour
{
#region editor var
    [SerializeField,Range(0.1f,12.0f)]
    private float m_time = 0.3f;
    [SerializeField]
    private UITweenControl m_control;
#endregion

#region private var

#endregion

#region system function
    void Awake()
    {
        SingleInstance<UITaskBroadcastEvent>.instance.AddEvent(TaskBroadcast.Show, Show);
        SingleInstance<UITaskBroadcastEvent>.instance.AddEvent(TaskBroadcast.Hide, Hide);
    }

    void OnDestroy()
    {
        SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent(TaskBroadcast.Show, Show);
        SingleInstance<UITaskBroadcastEvent>.instance.RemoveEvent(TaskBroadcast.Hide, Hide);
    }
#endregion

    private void Show()
    {
        m_control.PlayForward();
    }

    private void Hide()
    {

    }

#region new function
    public void ExitOnClick()
    {
        m_control.PlayReverse();
        // The close is deferred rather than done here, so the window stays open while the reverse
        // tween plays.
        SingleInstance<TimeTaskManager>.instance.AddTask((object f) =>
        {
            SingleInstance<UIManager>.instance.CloseUI<UITask>(PanelShowStyle.Nomal);
        }, m_time, null);

        // Clears the root's bottom flag, and the next line broadcasts false to the bottom buttons.
        MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
        SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, null);
    }

#endregion
}
