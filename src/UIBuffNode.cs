/*
 * Draws one buff icon with a fill mask and a short remaining-time label, refreshed on every
 * physics step from the stored Buff. FixedUpdate reads m_data, so SetBuff must have given it a
 * Buff before that runs.
 */
using UnityEngine;

public class UIBuffNode : MonoBehaviour
{
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UISprite m_mask;

    [SerializeField]
    private UILabel m_timeLabel;

    private Buff m_data;

    public void SetBuff(Buff b)
    {
        m_data = b;

        m_icon.spriteName = b.GetSpriteName();
        // GetPre sets the mask's fill amount; FixedUpdate repeats this on every step.
        m_mask.fillAmount = b.GetPre();

        SetTime();
    }

    private void FixedUpdate()
    {
        m_mask.fillAmount = m_data.GetPre();

        SetTime();
    }

    /// <summary>
    /// Shows the largest unit that is nonzero: seconds below 60, minutes below 3600, hours below
    /// 86400, otherwise whole days. For example, 5000 gives 83 minutes, then 1 hour, then 0 days,
    /// so the label reads "1h". When the time is zero or less, the label keeps its old text.
    /// </summary>
    private void SetTime()
    {
        int time = (int)m_data.GetTime();


        if (time > 0)
        {
            // tm holds the value in the previous unit, and it is printed when the next division
            // reaches zero.
            int tm = time;

            time = time / 60;

            if(time > 0)
            {
                tm = time;
            }
            else
            {
                m_timeLabel.text = tm + "s";
                return;
            }

            time = time / 60;
            if(time > 0)
            {
                tm = time;
            }
            else
            {
                m_timeLabel.text = tm + "m";
                return;
            }

            time = time / 24;
            if(time > 0)
            {
                m_timeLabel.text = time + "d";
            }
            else
            {
                m_timeLabel.text = tm + "h";
                return;
            }
        }
    }
}
