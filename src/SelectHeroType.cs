/// <summary>
/// Three hero selection contexts, with CityWallDefend at 0 as the default.
/// </summary>
public enum SelectHeroType
{
	CityWallDefend,
	March,
	Campaign
}
