using System;

/// <summary>
/// Countdown texts and Unix timestamps. Seconds are split into days of 86400, hours of 3600 and
/// minutes of 60; a negative count reads as zero.
/// </summary>
public static class TimeUtility
{
    private static readonly DateTime s_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Seconds since 1970-01-01 UTC; a local time is converted to UTC first.
    /// </summary>
    public static long ToTimestamp(this DateTime time)
    {
        return (long)(time.ToUniversalTime() - s_epoch).TotalSeconds;
    }

    /// <summary>
    /// Days, hours, minutes and seconds in the language table's countdown format.
    /// </summary>
    public static string TimeToChineseString(long seconds)
    {
        long time = seconds <= 0 ? 0 : seconds;
        long day = time / Helpers.PerDayTime;
        time = time % Helpers.PerDayTime;
        long hour = time / Helpers.PerHourTime;
        time = time % Helpers.PerHourTime;
        long minute = time / Helpers.PerMinute;
        long second = time % Helpers.PerMinute;
        return string.Format(Helpers.Language(Define.ID_Activity_CountDown1), day, hour, minute, second);
    }

    /// <summary>
    /// Short form for the siege banner and title timers: hours (days folded in), minutes and
    /// seconds as 00:00:00.
    /// </summary>
    public static string TimeToChineseStringForSandPush(long seconds)
    {
        long time = seconds <= 0 ? 0 : seconds;
        long hour = time / Helpers.PerHourTime;
        time = time % Helpers.PerHourTime;
        long minute = time / Helpers.PerMinute;
        long second = time % Helpers.PerMinute;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
    }
}
