/// <summary>
/// Adds no members to CityHeadObj, so it behaves exactly like its base.
/// </summary>
public class MyCityHeadObj : CityHeadObj 
{

}
