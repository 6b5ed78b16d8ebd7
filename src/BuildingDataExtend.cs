/*
 * Extension helpers for BuildingData: GetExtra turns para_extra into display text and MaxLevel
 * returns a fixed 25. A value without '|' is treated as a text ID and localized; a value with '|'
 * is read as a number from its second part and shown as a percentage.
 */
using System;

/// <summary>
/// 建筑数据扩展
/// </summary>
public static class BuildingDataExtend
{
	/// <summary>
	/// 获取附加数据
	/// </summary>
	public static string GetExtra(this BuildingData p_buildingData)
	{
		if (p_buildingData == null)
		{
			return string.Empty;
		}

		if (string.IsNullOrEmpty(p_buildingData.para_extra))
		{
			return string.Empty;
		}

		// A value with no '|' goes whole to LanguageString.String, which returns it unchanged when
		// no text row matches.
		if (!p_buildingData.para_extra.Contains("|"))
		{
			return LanguageString.String(p_buildingData.para_extra);
		}

		var arr = p_buildingData.para_extra.Split(new[] {'|'});
		if (arr.Length < 2)
		{
			return string.Empty;
		}

		long value = long.Parse(arr[1]);
		// Integer division drops the remainder: "x|1550" gives 1550 / 100 = 15, shown as "15%".
		value = value / 100;
		return StringUtils.Format("{0}%", value);
	}

	public static int MaxLevel
	{
		get { return 25; }
	}
}
