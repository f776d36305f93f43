/*
 * Keeps the lucky turntable entry button shown only while that activity is open, and toggles its
 * reminder marker from the activity's surplus. Start reads the activity from ActivityManager and
 * shows or hides the button. After that, the LuckyTurntableOpen and LuckyTurntableClose events
 * switch it; they are subscribed in Awake and removed in OnDestroy. Each visibility change sets
 * repositionNow on the grid so neighbouring buttons are laid out again. While the button is
 * active, OnUpdate polls the stored data every quarter second.
 */
using System.Collections;
using UnityEngine;

public class LuckyButton : MonoBehaviour
{
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private GameObject m_reminder;
    private LuckyTurntableActivityData m_data;

    private void Awake()
    {
        // Registered once here, so the handlers stay attached while the button is hidden and Open
        // can reactivate it.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<LuckyTurntableActivityData>(UIEventEnum.LuckyTurntableOpen, new System.Action<LuckyTurntableActivityData>(this.Open));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<LuckyTurntableActivityData>(UIEventEnum.LuckyTurntableClose, new System.Action<LuckyTurntableActivityData>(this.Close));
    }

    public void ButtonOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISuperLuckyBigTurntable>(PanelShowStyle.Nomal);
    }

    private void Close(LuckyTurntableActivityData data)
    {
        this.m_data = data;
        base.gameObject.SetActive(false);
        this.m_grid.repositionNow = true;
        // Closing also closes and deletes the turntable panel, so it does not stay open once the
        // activity closes.
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISuperLuckyBigTurntable>(PanelShowStyle.Nomal);
        SingleInstance.SingleInstance<UIManager>.instance.DelUI<UISuperLuckyBigTurntable>();
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<LuckyTurntableActivityData>(UIEventEnum.LuckyTurntableOpen, new System.Action<LuckyTurntableActivityData>(this.Open));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<LuckyTurntableActivityData>(UIEventEnum.LuckyTurntableClose, new System.Action<LuckyTurntableActivityData>(this.Close));
    }

    private void OnEnable()
    {
        // Stopping by name first keeps a second polling loop from starting if OnEnable runs again;
        // a coroutine started by name can only be stopped by name.
        base.StopCoroutine("OnUpdate");
        base.StartCoroutine("OnUpdate");
    }

    private void Open(LuckyTurntableActivityData data)
    {
        this.m_data = data;
        base.gameObject.SetActive(true);
        this.m_grid.repositionNow = true;
    }

    private IEnumerator OnUpdate()
    {
        // The loop ends when the object deactivates, and OnEnable restarts it.
        while (base.gameObject.activeInHierarchy)
        {
            // The reminder is only touched when its state differs from the data; for example, a
            // surplus of 3 with the reminder hidden turns it on, and a surplus of 0 turns it off.
            if ((this.m_data != null) && (this.m_reminder.activeSelf != (this.m_data.surplus > 0)))
            {
                this.m_reminder.SetActive(this.m_data.surplus > 0);
            }
            yield return new WaitForSeconds(0.25f);
        }
    }

    private void Start()
    {
        this.m_data = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LuckyTurntable) as LuckyTurntableActivityData;
        if ((this.m_data != null) && (this.m_data.state == ActivityState_Type.Open))
        {
            this.Open(this.m_data);
        }
        else
        {
            // The button is hidden when the activity is missing or not in the Open state.
            base.gameObject.SetActive(false);
            this.m_grid.repositionNow = true;
        }
    }
}
