/// <summary>
/// 军团技能扩展
/// </summary>
public static class LegionSkillClientDataExtend
{
    /// <summary>
    /// 根据军衔获取对应百分比的数值
    /// </summary>
    public static float GetRankValue(this LegionSkillClientData skillClientData, int rank)
    {
        var arr = skillClientData.buff_value.Split(new[] { '|' });
        // rank is 1-based, and higher ranks clamp to the last value. For example, "5|10|15" with
        // rank 7 gives index 2, the value 15, and a result of 0.15. A rank below 1 makes the index
        // negative.
        int index = rank - 1;
        if (index > arr.Length - 1)
        {
            index = arr.Length - 1;
        }
        // The invariant culture keeps '.' as the decimal point regardless of the device locale.
        float value = float.Parse(arr[index], System.Globalization.CultureInfo.InvariantCulture);
        return value / 100f;
    }
}
