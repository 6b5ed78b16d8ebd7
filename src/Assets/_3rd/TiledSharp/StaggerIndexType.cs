/*
 * Two stagger index choices, with Odd at 0 and thus the default.
 */
namespace Assets._3rd.TiledSharp
{
	public enum StaggerIndexType
	{
		Odd,
		Even
	}
}
