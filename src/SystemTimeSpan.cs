using System;

/// <summary>
/// Converts a Unix timestamp in seconds into a local DateTime and reports its distance from now,
/// either in ticks or as localized hours and minutes.
/// </summary>
public class SystemTimeSpan
{
    private static string s_str = string.Empty;
    DateTime m_dt = default(DateTime);
    public SystemTimeSpan(Int32   time)
    {
        m_dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Seconds times 10,000,000 gives 100-ns ticks. For example, 3600 becomes 36,000,000,000
        // ticks, which is one hour.
        m_dt = m_dt.Add(new System.TimeSpan(time * 10000000L));
    }

    public Int64 GetKick()
    {
        System.DateTime dtNow = m_dt.ToUniversalTime();
        // Positive while the time is still ahead, negative once it has passed.
        return dtNow.Ticks - System.DateTime.Now.ToUniversalTime().Ticks;
    }

    public static TimeSpan GetTime(long time)
    {

        return new TimeSpan(time);
    }

    public  string GetTimeString()
    {
        if (string.IsNullOrEmpty(s_str))
        {
            // The format is loaded once and shared through the static by all instances.
            s_str = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(900347);
        }

        TimeSpan span = new TimeSpan(GetKick());
        // Only Hours and Minutes are passed, so whole days are dropped: 25 h 5 min is formatted
        // with 1 and 5.
        return string.Format(s_str, span.Hours, span.Minutes);
    }



}
