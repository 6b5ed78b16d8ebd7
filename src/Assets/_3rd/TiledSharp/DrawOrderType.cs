/*
 * Draw order kinds where UnknownOrder is -1, so TopDown holds the default 0.
 */
namespace Assets._3rd.TiledSharp
{
	public enum DrawOrderType
	{
		UnknownOrder = -1,
		TopDown,
		IndexOrder
	}
}
