/*
 * Panel entry for the Brave Trials activity. After OnStart subscribes to its open and update
 * events, each event stores the activity data and shows its first reward prop. Update then counts
 * down to the data's endTime every frame.
 */
using UnityEngine;

public class BraveTrials : TargetBase
{
    [SerializeField]
    private UILabel m_title;

    [SerializeField]
    private Prop m_prop;

    [SerializeField]
    private UILabel m_countdown;

    private BraveTrialsActivityData m_data = null;

    public override void OnStart()
    {
        base.OnStart();

        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<BraveTrialsActivityData>(UIEventEnum.BraveTrialsOpen, new System.Action<BraveTrialsActivityData>(BraveTrialsUpdate));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<BraveTrialsActivityData>(UIEventEnum.BraveTrialsUpdate, new System.Action<BraveTrialsActivityData>(BraveTrialsUpdate));

        this.m_title.text = Helpers.Language(901402);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<BraveTrialsActivityData>(UIEventEnum.BraveTrialsOpen, new System.Action<BraveTrialsActivityData>(BraveTrialsUpdate));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<BraveTrialsActivityData>(UIEventEnum.BraveTrialsUpdate, new System.Action<BraveTrialsActivityData>(BraveTrialsUpdate));
    }

    private void BraveTrialsUpdate(BraveTrialsActivityData data)
    {
        // Replaces the previous data. A null argument freezes the countdown text and leaves the
        // last prop shown.
        this.m_data = data;
        this.UpdateInfo();
    }

    private void UpdateInfo()
    {
        if (this.m_data != null && this.m_data.props.Count > 0)
        {
            // Writes the data's number into the first prop before displaying it, so the prop
            // object itself is changed.
            this.m_data.props[0].UpdateNumber(this.m_data.number);
            this.m_prop.Set(this.m_data.props[0]);
        }
    }

    private void Update()
    {
        if (this.m_data != null)
        {
            // Seconds to endTime, clamped at zero, shown as minutes and seconds: 61 seconds left
            // shows 1 and 1.
            int second = this.m_data.endTime - (int)Helpers.serverTime;
            second = second <= 0 ? 0 : second;
            this.m_countdown.text = string.Format(Helpers.Language(400035).Replace("/n", "\n"), second / 60, second % 60);
        }
    }
}
