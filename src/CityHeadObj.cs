/// <summary>
/// The head over a city; it shows nothing of its own yet.
/// </summary>
public class CityHeadObj : MapHeadObjBase
{
}
