/// <summary>
/// Resource kinds run from FOOD at 0 to GOLD at 5, and MAX equals six.
/// </summary>
public enum ResourceType
{
	FOOD,
	WOOD,
	STONE,
	ORE,
	SILVER,
	GOLD,
	MAX
}
