/*
 * Panel entry for the Fam Treasure activity. It listens to the shared activity award events and
 * keeps the data only when it is a FamTreasureActivityData. It fills its fixed row of prop slots
 * from that data's props and counts down to endTime each frame.
 */
using UnityEngine;

public class FamTreasure : TargetBase
{
    [SerializeField]
    private UILabel m_title;

    [SerializeField]
    private UIGrid m_grid;

    [SerializeField]
    private Prop[] m_prop;

    [SerializeField]
    private UILabel m_countdown;

    private FamTreasureActivityData m_data = null;

    public override void OnStart()
    {
        base.OnStart();

        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<DailyActivityDataBase>(UIEventEnum.ActivityAwardOpen, new System.Action<DailyActivityDataBase>(FamTreasureUpdate));
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<DailyActivityDataBase>(UIEventEnum.ActivityAwardUpdate, new System.Action<DailyActivityDataBase>(FamTreasureUpdate));

        this.m_title.text = Helpers.Language(901450);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<DailyActivityDataBase>(UIEventEnum.ActivityAwardOpen, new System.Action<DailyActivityDataBase>(FamTreasureUpdate));
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<DailyActivityDataBase>(UIEventEnum.ActivityAwardUpdate, new System.Action<DailyActivityDataBase>(FamTreasureUpdate));
    }

    private void FamTreasureUpdate(DailyActivityDataBase data)
    {
        // Award events carry the base type. Data of any other daily activity becomes null here,
        // which stops the countdown and leaves the slots as they were.
        this.m_data = data as FamTreasureActivityData;
        this.UpdateInfo();
    }

    private void UpdateInfo()
    {
        if (this.m_data != null)
        {
            // Slots beyond the data's props are reset, and props beyond the slot count are not
            // shown. With 3 slots and 2 props, slots 0 and 1 are set and slot 2 is reset.
            for (int i = 0; i < this.m_prop.Length; i++)
            {
                if (i < this.m_data.props.Count)
                {
                    this.m_prop[i].Set(this.m_data.props[i]);
                }
                else
                {
                    this.m_prop[i].Reset();
                }
            }

            this.m_grid.Reposition();
        }
    }

    private void Update()
    {
        if (this.m_data != null)
        {
            int second = this.m_data.endTime - (int)Helpers.serverTime;
            second = second <= 0 ? 0 : second;
            this.m_countdown.text = string.Format(Helpers.Language(400035).Replace("/n", "\n"), second / 60, second % 60);
        }
    }
}
