/*
 * Panel entry for the Exorcise Demons activity. OnStart subscribes ExorciseDemonsUpdate to the
 * open and update events. The handler keeps the data and refreshes the first reward prop, and
 * Update redraws a countdown to endTime each frame.
 */
using UnityEngine;

public class ExorciseDemons : TargetBase
{
    [SerializeField]
    private UILabel m_title;

    [SerializeField]
    private Prop m_prop;

    [SerializeField]
    private UILabel m_countdown;

    private ExorciseDemonsActivityData m_data = null;

    public override void OnStart()
    {
        base.OnStart();

        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<ExorciseDemonsActivityData>(UIEventEnum.ExorciseDemonsOpen, new System.Action<ExorciseDemonsActivityData>(ExorciseDemonsUpdate));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<ExorciseDemonsActivityData>(UIEventEnum.ExorciseDemonsUpdate, new System.Action<ExorciseDemonsActivityData>(ExorciseDemonsUpdate));

        this.m_title.text = Helpers.Language(901401);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<ExorciseDemonsActivityData>(UIEventEnum.ExorciseDemonsOpen, new System.Action<ExorciseDemonsActivityData>(ExorciseDemonsUpdate));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<ExorciseDemonsActivityData>(UIEventEnum.ExorciseDemonsUpdate, new System.Action<ExorciseDemonsActivityData>(ExorciseDemonsUpdate));
    }

    private void ExorciseDemonsUpdate(ExorciseDemonsActivityData data)
    {
        this.m_data = data;
        this.UpdateInfo();
    }

    private void UpdateInfo()
    {
        // Nothing is shown when the data has no props. Only the first prop is used, with its count
        // set from the data's number.
        if (this.m_data != null && this.m_data.props.Count > 0)
        {
            this.m_data.props[0].UpdateNumber(this.m_data.number);
            this.m_prop.Set(this.m_data.props[0]);
        }
    }

    private void Update()
    {
        if (this.m_data != null)
        {
            // Remaining seconds until endTime, never negative. At 0 the label keeps showing zero
            // minutes and zero seconds until new data arrives.
            int second = this.m_data.endTime - (int)Helpers.serverTime;
            second = second <= 0 ? 0 : second;
            this.m_countdown.text = string.Format(Helpers.Language(400035).Replace("/n", "\n"), second / 60, second % 60);
        }
    }
}
