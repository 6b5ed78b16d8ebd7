/*
 * Contract for elements that expose a read-only Name string and nothing more.
 */
namespace Assets._3rd.TiledSharp
{
	public interface ITmxElement
	{
		string Name
		{
			get;
		}
	}
}
