/*
 * Shows a splash panel first. Entering instantiates a UI prefab under the UI root's center and
 * schedules a timer task that destroys it and flags completion. The following update moves the
 * state machine to GS_Logo.
 */
using UnityEngine;

public class GS_Pelvatra : GameState
{
    private GameObject m_obj;
    private bool m_playing;
    private TimeTask m_task;
    public GS_Pelvatra()
    {
        m_state = GameStateEnum.PelvaTra;
    }
    //进入
    public override void Enter(GameStateData data)
    {
        // Shows the Pelvatra panel under the UI center and closes it after 3 seconds.
        m_obj = Object.Instantiate(Resources.Load("UI/Pelvatra")) as GameObject;
        m_obj.transform.parent = SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.Center;
        m_obj.transform.localScale = Vector3.one;
        m_obj.transform.localPosition = Vector3.zero;

        // m_task is assigned only when AddTask returns, so the callback can remove its own task;
        // the null check covers a callback that runs before that assignment.
        m_task = SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask((t) =>
        {
            Object.Destroy(m_obj);
            m_playing = true;
            if (m_task != null)
                SingleInstance.SingleInstance<TimeTaskManager>.instance.RemoveTask(m_task);
        }, 3);
        // Set after scheduling; only the timer callback turns it true, which Update watches.
        m_playing = false;
    }

    //更新
    public override void Update(GameStateData data)
    {
        if (m_playing)
        {
            // Called on every update while the flag is true; the machine's NextState replaces this
            // state.
            SingleInstance.SingleInstance<GameStateMachine>.instance.NextState(new GS_Logo());
        }
    }

    //释放
    public override void Release(GameStateData data)
    {
    }
}
