/*
 * Callback signature for a directory failure, receiving ScanFailureEventArgs.
 */
namespace ICSharpCode.SharpZipLib.Core
{
	public delegate void DirectoryFailureHandler(object sender, ScanFailureEventArgs e);
}
