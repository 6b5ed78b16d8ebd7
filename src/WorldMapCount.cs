/// <summary>
/// Constants held in an enum, which must be cast to int before arithmetic; Width and Height are
/// both 5.
/// </summary>
public enum WorldMapCount
{
	WorldMapCell_Width = 5,
	WorldMapCell_Height = 5,
	WorldMapCount_Width = 52,
	WorldMapCount_Height = 103,
	WorldMapCount_BigCell = 25
}
