/// <summary>
/// Adds no members, so it behaves exactly like WorldMapObjPool.
/// </summary>
public class WorldMapHeadObjPool : WorldMapObjPool
{

}
