/// <summary>
/// An empty des_more gives an empty array; otherwise des_more_data is split on '|'.
/// </summary>
public static class BuildingDesDataExtend
{
	public static string[] DesMoreDataArr(this BuildingDesData buildingDesData)
	{
		if (string.IsNullOrEmpty(buildingDesData.des_more))
		{
			return new string[0];
		}

		return buildingDesData.des_more_data.Split(new[] {'|'});
	}
}
