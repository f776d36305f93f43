/*
 * Shows the online-time reward button. It picks the first prize of the Online activity whose state
 * is not Yet, and hides itself when there is none. Each frame it shows either a
 * minutes-and-seconds countdown or a ready text. The chosen prize sits in a static field exposed
 * through data, and is recomputed at Start and on each OnlineStateChange event.
 */
using DataTable;
using SingleInstance;
using UnityEngine;

public class Online : MonoBehaviour
{
    [SerializeField]
    private UITable m_grid;
    [SerializeField]
    private GameObject m_state;
    [SerializeField]
    private UILabel m_time;

    /// <summary>
    /// Static, so all instances share one value; Awake clears it again.
    /// </summary>
    private static PrizeData m_data;
    public static PrizeData data 
    {
        get { return m_data; }
    }
    private UIButton m_button;

    void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.OnlineStateChange,ChangeState);
        m_button = transform.GetComponent<UIButton>();
        m_data = null;
    }

    void Start()
    {
        UpdatePrizeData();
    }

    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.OnlineStateChange, ChangeState);
    }

    void UpdatePrizeData()
    {
        // Reset first, so a missing activity, or one whose prizes are all in state Yet, leaves it
        // null and hides the object.
        m_data = null;
        OnlineActivityData data = ActivityManager.instance.GetActivity(Activity_Type.Online) as OnlineActivityData;
        if (data != null)
        {
            m_button.isEnabled = true;
            for (int i = 0; i < data.prize.Count; i++)
            {
                if (data.prize[i].prizeState != ActivityPrizeState_Type.Yet)
                {
                    m_data = data.prize[i];
                    break;
                }
            }
        }
        // Deactivating does not undo the subscription made in Awake, so a later OnlineStateChange
        // can show the button again; repositionNow makes the table lay out its children again
        // after the visibility change.
        gameObject.SetActive(m_data != null);
        m_grid.repositionNow = true;
    }

    void ChangeState()
    {
        UpdatePrizeData();
    }

    void Update()
    {
        if (m_data != null)
        {
            switch (m_data.prizeState)
            {
                case ActivityPrizeState_Type.Not:
                    // Remaining seconds, shown as minutes and seconds: condition 600 with
                    // onlineTime 475 gives 125, shown as 2 and 5. A negative result leaves the
                    // label as it was.
                    int time = m_data.condition - ActivityManager.instance.onlineTime;
                    if (time >= 0)
                    {
                        m_time.text = string.Format(Helpers.Language(80035),time/60,time%60);
                        if (m_state.activeSelf)
                            m_state.SetActive(false);
                    }
                    break;
                case ActivityPrizeState_Type.Can:
                    m_time.text = Helpers.Language(80036);
                    // The state object is toggled only when its active flag differs, so calling
                    // this every frame does not repeat SetActive.
                    if (!m_state.activeSelf)
                        m_state.SetActive(true);
                    break;
            }
        }
    }

    public void ButtonOnClick()
    {
        if (m_data != null)
        {
            // Skips to the reward page only while the Online activity still exists.
            ActivityDataBase base1 = ActivityManager.instance.GetActivity(Activity_Type.Online);
            if (base1 != null)
            {

                ActivityManager.instance.SkipToRewardActivity(ActivityManager.instance.GetActivity(Activity_Type.Online));
            }
        }
    }
}
