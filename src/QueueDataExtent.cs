/// <summary>
/// 队列类型数据扩展
/// </summary>
public static class QueueDataExtent
{
    /// <summary>
    /// Splits name on commas and localizes the part at p_index. An index past the end gives an
    /// empty string, for example index 2 on "a,b".
    /// </summary>
    public static string AnalysisName(this QueueData p_queueData, int p_index)
    {
        var nameStr = p_queueData.name;

        if (string.IsNullOrEmpty(nameStr))
        {
            return string.Empty;
        }

        string[] strArr = nameStr.Split(',');

        if (strArr.Length > p_index)
        {
            return LanguageString.String(strArr[p_index]);
        }
        
        return string.Empty;
    }

	public static int FreeTime(this QueueData p_queueData)
	{
		// Null data, or an if_free value other than 1, gives no free time.
		if (p_queueData != null && p_queueData.if_free == 1)
		{
			return GlobalData.GetFreeTime();
		}

		return 0;
	}
}
