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
}
