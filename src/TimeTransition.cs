public static class TimeTransition
{
    /// <summary>
    /// Seconds as "hh:mm:ss": 3599 gives "00:59:59".
    /// </summary>
    public static string GetTime(int seconds)
    {
        return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }
}
