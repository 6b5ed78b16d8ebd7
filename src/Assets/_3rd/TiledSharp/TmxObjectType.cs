/*
 * Five object shape kinds, with Basic at 0 serving as the default.
 */
namespace Assets._3rd.TiledSharp
{
	public enum TmxObjectType
	{
		Basic,
		Tile,
		Ellipse,
		Polygon,
		Polyline
	}
}
