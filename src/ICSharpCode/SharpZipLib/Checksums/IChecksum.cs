/*
 * Checksum contract: Reset, feed it an int or byte ranges, then read Value as a long.
 */
namespace ICSharpCode.SharpZipLib.Checksums
{
	public interface IChecksum
	{
		long Value
		{
			get;
		}

		void Reset();

		void Update(int value);

		void Update(byte[] buffer);

		void Update(byte[] buffer, int offset, int count);
	}
}
