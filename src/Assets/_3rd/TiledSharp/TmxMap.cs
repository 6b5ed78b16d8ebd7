/*
 * Declares three map-layout enums rather than a map class, and each one defaults to its first
 * member.
 */
using System.Xml.Linq;

namespace Assets._3rd.TiledSharp
{
	public enum OrientationType
	{
		Unknown,
		Orthogonal,
		Isometric,
		Staggered,
		Hexagonal
	}

	public enum RenderOrderType
	{
		RightDown,
		RightUp,
		LeftDown,
		LeftUp
	}

	public enum StaggerAxisType
	{
		X,
		Y
	}
}
