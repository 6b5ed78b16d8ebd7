/// <summary>
/// World point kinds run from NONE at 0 through OCCUPY_WONDER at 8, and MAX is nine.
/// </summary>
public enum WorldPointType
{
	NONE,
	PLAYER_CITY,
	ENCAMPMENT,
	RESOURCE,
	MONSTER,
	NPC_CITY,
	DARKNESS,
	FREEDOM_WONDER,
	OCCUPY_WONDER,
	MAX
}
