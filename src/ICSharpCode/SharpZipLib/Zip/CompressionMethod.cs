/*
 * Compression method codes with sparse values, so casting an arbitrary number may produce an
 * unnamed value.
 */
namespace ICSharpCode.SharpZipLib.Zip
{
	public enum CompressionMethod
	{
		Stored = 0,
		Deflated = 8,
		Deflate64 = 9,
		BZip2 = 12,
		WinZipAES = 99
	}
}
