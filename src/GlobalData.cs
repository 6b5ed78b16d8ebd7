using System;

/// <summary>
/// The player's global state and the clock shared by the views.
/// </summary>
public class GlobalData
{
    /// <summary>
    /// Server time in Unix seconds.
    /// </summary>
    public static long GetServerTimeSecond()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    public static DateTime GetServerDateTime()
    {
        return TimeUtil.ConverIntToDateTime(GetServerTimeSecond());
    }

    /// <summary>
    /// Seconds of a queue that can be sped up for free: the data_config value "free_time".
    /// </summary>
    public static int GetFreeTime()
    {
        DataConfigData data = TableTool.GetTableDataRow<DataConfigData>("free_time");
        int freeTime = 0;
        if (data != null)
        {
            int.TryParse(data.value, out freeTime);
        }
        return freeTime;
    }
}
