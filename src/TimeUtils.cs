using System;
using System.Diagnostics;

/// <summary>
/// Time helpers. Times are Unix milliseconds (UTC). setDeltaTime takes the server's time from the
/// player info message and keeps how far the server clock is from the local one; setOffsetTime
/// then ties server time to a steady clock, so later changes of the device clock do not move it.
/// currentMilliseconds() is that server time.
/// </summary>
public class TimeUtils
{
    private static readonly DateTime UNIX_START = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    //服务器时间 - 本地时间 (毫秒)
    private static long m_deltaTime = 0;
    //服务器时间 - 稳定时钟 (毫秒)，setOffsetTime之后才有效
    private static long m_offsetTime = 0;
    private static bool m_hasOffset = false;
    private static readonly Stopwatch m_clock = Stopwatch.StartNew();

    public static void setDeltaTime(long serverTime)
    {
        m_deltaTime = serverTime - _LocalMilliseconds();
    }

    public static void setOffsetTime()
    {
        m_offsetTime = _LocalMilliseconds() + m_deltaTime - m_clock.ElapsedMilliseconds;
        m_hasOffset = true;
    }

    /// <summary>
    /// Server time in milliseconds.
    /// </summary>
    public static long currentMilliseconds()
    {
        return currentMilliseconds(true, false, true);
    }

    /// <summary>
    /// useOffset: count from the steady clock set by setOffsetTime (when set); localTimeZone: add
    /// the device's UTC offset; serverTime: correct the local clock by the server delta.
    /// (false, false, false) is the device's own Unix time.
    /// </summary>
    public static long currentMilliseconds(bool useOffset, bool localTimeZone, bool serverTime)
    {
        long now;
        if (useOffset && serverTime && m_hasOffset)
        {
            now = m_clock.ElapsedMilliseconds + m_offsetTime;
        }
        else
        {
            now = _LocalMilliseconds();
            if (serverTime)
            {
                now += m_deltaTime;
            }
        }
        if (localTimeZone)
        {
            now += (long)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMilliseconds;
        }
        return now;
    }

    /// <summary>
    /// Milliseconds from time to now: positive for a past time, negative for a future one.
    /// </summary>
    public static long CalculateDelta(long time)
    {
        return currentMilliseconds() - time;
    }

    public static long SecondsToMin(long seconds)
    {
        return seconds / 60;
    }

    public static long MinToHour(long minutes)
    {
        return minutes / 60;
    }

    public static long MinToDay(long minutes)
    {
        return minutes / (60 * 24);
    }

    public static long HourToDay(long hours)
    {
        return hours / 24;
    }

    /// <summary>
    /// Local date and time of a millisecond time, written with a DateTime format string.
    /// </summary>
    public static string TimeToString(long milliseconds, string format)
    {
        return _ToLocal(milliseconds).ToString(format);
    }

    /// <summary>
    /// Local date and time of a millisecond time put into a string.Format pattern: {0} year, {1}
    /// month, {2} day, {3} hour, {4} minute, {5} second.
    /// </summary>
    public static string TimeToStringFormat(long milliseconds, string format)
    {
        DateTime t = _ToLocal(milliseconds);
        return string.Format(format, t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
    }

    /// <summary>
    /// Today plus day days (none when negative) at the clock time notifyTime ("HH:mm" or
    /// "HH:mm:ss"); an unreadable time counts as midnight.
    /// </summary>
    public static DateTime getNotifyTime(string notifyTime, int day)
    {
        TimeSpan clock;
        if (string.IsNullOrEmpty(notifyTime) || !TimeSpan.TryParse(notifyTime, out clock))
        {
            clock = TimeSpan.Zero;
        }
        return DateTime.Today.AddDays(day > 0 ? day : 0).Add(clock);
    }

    private static long _LocalMilliseconds()
    {
        return (long)(DateTime.UtcNow - UNIX_START).TotalMilliseconds;
    }

    private static DateTime _ToLocal(long milliseconds)
    {
        return UNIX_START.AddMilliseconds(milliseconds).ToLocalTime();
    }
}
