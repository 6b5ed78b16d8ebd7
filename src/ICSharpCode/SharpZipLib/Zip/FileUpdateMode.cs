/*
 * Two update modes, with Safe at 0 as the default.
 */
namespace ICSharpCode.SharpZipLib.Zip
{
	public enum FileUpdateMode
	{
		Safe,
		Direct
	}
}
