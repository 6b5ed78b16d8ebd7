using System;

/// <summary>
/// Conversions of the server's times, which are Unix seconds.
/// </summary>
public static class TimeUtil
{
    private static readonly DateTime UnixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Unix seconds as a local DateTime.
    /// </summary>
    public static DateTime ConverIntToDateTime(long seconds)
    {
        return UnixStart.AddSeconds(seconds).ToLocalTime();
    }

    /// <summary>
    /// A time span as "hh:mm:ss" with the separator given, days in front when there are any
    /// ("1:02:03:04"); a negative span as zero.
    /// </summary>
    public static string GetDDHHMMSS(TimeSpan span, char separator)
    {
        if (span.Ticks < 0)
        {
            span = TimeSpan.Zero;
        }
        string time = string.Format("{0:00}{3}{1:00}{3}{2:00}", span.Hours, span.Minutes, span.Seconds, separator);
        return span.Days > 0 ? span.Days + separator.ToString() + time : time;
    }
}
