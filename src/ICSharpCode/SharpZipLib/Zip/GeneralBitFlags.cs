/*
 * General-purpose bit flags whose members combine with bitwise OR.
 */
using System;

namespace ICSharpCode.SharpZipLib.Zip
{
	[Flags]
	public enum GeneralBitFlags
	{
		Encrypted = 1,
		/// <summary>
		/// Method is 6, spanning bits 2 and 4, so it acts as a two-bit mask.
		/// </summary>
		Method = 6,
		Descriptor = 8,
		ReservedPKware4 = 16,
		Patched = 32,
		StrongEncryption = 64,
		Unused7 = 128,
		Unused8 = 256,
		Unused9 = 512,
		Unused10 = 1024,
		UnicodeText = 2048,
		EnhancedCompress = 4096,
		HeaderMasked = 8192,
		ReservedPkware14 = 16384,
		ReservedPkware15 = 32768
	}
}
