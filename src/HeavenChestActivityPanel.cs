/*
 * Shows a timed chest activity with its time, explanation and details, plus a countdown while it
 * is open. Init binds the data. ActivityStateRefresh swaps the not-open label and the countdown by
 * state and is re-run on Open and Close, and Update rewrites the countdown every frame while the
 * activity is open.
 */
using UnityEngine;

public class HeavenChestActivityPanel : ActivityPanelBase
{
    [SerializeField]
    private UILabel m_noOpent;

    [SerializeField]
    private UILabel m_countdownTitle;

    [SerializeField]
    private UILabel m_countdownContent;

    [SerializeField]
    private UILabel m_details;

    private HeavenChestActivityData m_data;

    public override int activityId
    {
        get
        {
            return m_data != null ? m_data.id : 0;
        }
    }

    private string countdown
    {
        get
        {
            // Remaining seconds are clamped at zero and split into hours, minutes and seconds,
            // with hours unbounded: 3725 gives 1, 2, 5.
            long num = m_data.endTime - Helpers.serverTime;
            num = num <= 0 ? 0 : num;
            long num2 = num / 3600;
            num %= 3600;
            long num3 = num / 60;
            long num4 = num % 60;
            return string.Format(Helpers.Language(730006), num2, num3, num4);
        }
    }

    protected override void Start()
    {
        base.Start();
        m_noOpent.text = Helpers.Language(900201);
        m_countdownTitle.text = Helpers.Language(730004);
        // Puts the countdown value right after its title, offset by the title's width.
        m_countdownContent.transform.localPosition = m_countdownTitle.transform.localPosition + Vector3.right * m_countdownTitle.width;
    }

    public override void Init(ActivityDataBase data)
    {
        base.Init(data);
        m_data = (data as HeavenChestActivityData);
        if (m_data != null)
        {
            // Visibility is applied before the texts, and only when the data is of this panel's
            // type.
            ActivityStateRefresh();
            m_activityTimeContent.text = m_data.activityTime;
            m_activityExplainContent.text = m_data.content;
            m_details.text = m_data.details;
        }
    }

    private void Update()
    {
        if (m_data != null && m_data.state == ActivityState_Type.Open)
        {
            m_countdownContent.text = countdown;
        }
    }

    private void ActivityStateRefresh()
    {
        if (m_data != null)
        {
            // Only Open and Close change visibility; other states keep the current one.
            switch (m_data.state)
            {
                case ActivityState_Type.Open:
                    m_noOpent.gameObject.SetActive(false);
                    m_countdownTitle.gameObject.SetActive(true);
                    m_countdownContent.gameObject.SetActive(true);
                    break;
                case ActivityState_Type.Close:
                    m_noOpent.gameObject.SetActive(true);
                    m_countdownTitle.gameObject.SetActive(false);
                    m_countdownContent.gameObject.SetActive(false);
                    break;
            }
        }
    }

    public override void Open()
    {
        base.Open();
        ActivityStateRefresh();
    }

    public override void Close()
    {
        base.Close();
        ActivityStateRefresh();
    }
}
