/*
 * Shows a countdown banner that follows the Guild_ShabakePush event. Awake subscribes, Start hides
 * the banner and asks GuildInfo to check the sand time, and each push shows or hides the banner
 * and restarts one timer. For states 1 to 3, that timer runs on real server time, ticks every
 * second, and writes a state-specific localized heading plus the remaining time. When it
 * completes, state 3 sends the open message and any other state checks the time again.
 */
using UnityEngine;
using System;

public class SandPush : MonoBehaviour
{

    [SerializeField]
    UITable m_table;
    [SerializeField]
    UILabel m_label;
    /// <summary>
    /// Holds the one countdown in use; each push replaces it.
    /// </summary>
    private TimeEvent eventTime = new TimeEvent();

    /// <summary>
    /// Stored so that OnPushComplete knows which phase just ran out.
    /// </summary>
    private int CurState;
    void Awake()
    {
        // Registered in Awake, before Start hides the object, and removed in OnDestroy.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool, int, int>(UIEventEnum.Guild_ShabakePush, PushState);
    }

    void Start()
    {
        gameObject.SetActive(false);
        SingleInstance.SingleInstance<GuildInfo>.instance.CheckSandTime();
    }

    void OnDestroy()
    {
        eventTime.Reset();
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool, int, int>(UIEventEnum.Guild_ShabakePush, PushState);
    }

    void PushState(bool push, int state, int time)
    {
        
        gameObject.SetActive(push);
        m_table.repositionNow = true;
        CurState = state;
        // Resets the old timer before replacing it, so that two countdowns never write to the
        // label.
        eventTime.Reset();
        if (state == 1)
        {
            
            eventTime = SingleInstance.MonoSingleInstanceDontDestroy<SmartTimer>.instance.Subscribe(time, true, TimeEventType.RealServerTime).SetIntervalTime(1, null).OnUpdate((t) =>
            {
               
                m_label.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930101) + "\n" + TimeUtility.TimeToChineseStringForSandPush(t.surplusTimeRound);
            }
            ).Start();
        }
        else if (state == 2)
        {
            eventTime = SingleInstance.MonoSingleInstanceDontDestroy<SmartTimer>.instance.Subscribe(time, true, TimeEventType.RealServerTime).SetIntervalTime(1, null).OnUpdate((t) =>
            {

                m_label.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930102) + "\n" + TimeUtility.TimeToChineseStringForSandPush(t.surplusTimeRound);
            }
            ).Start();
        }
        else if (state == 3)
        {
            eventTime = SingleInstance.MonoSingleInstanceDontDestroy<SmartTimer>.instance.Subscribe(time, true, TimeEventType.RealServerTime).SetIntervalTime(1, null).OnUpdate((t) =>
            {

                m_label.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930103) + "\n" + TimeUtility.TimeToChineseStringForSandPush(t.surplusTimeRound);
            }
            ).Start();   
        }
        // Attaches the completion callback to whatever timer eventTime holds after the branches
        // above.
        eventTime.OnComplete(OnPushComplete);

    }


    void OnPushComplete()
    {
        // State 3 ends in an open request; states 1 and 2 ask for the next phase's time.
        if (CurState == 3)
        {
            SingleInstance.SingleInstance<GuildInfo>.instance.SendOpenShabakeMsg();
        }
        else
        {
            SingleInstance.SingleInstance<GuildInfo>.instance.CheckSandTime();
        }
    }

}
