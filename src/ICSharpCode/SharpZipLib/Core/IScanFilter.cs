/*
 * Filter contract that answers whether a given name string matches.
 */
namespace ICSharpCode.SharpZipLib.Core
{
	public interface IScanFilter
	{
		bool IsMatch(string name);
	}
}
