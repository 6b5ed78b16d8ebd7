/*
 * Callback signature for a file failure, also taking ScanFailureEventArgs.
 */
namespace ICSharpCode.SharpZipLib.Core
{
	public delegate void FileFailureHandler(object sender, ScanFailureEventArgs e);
}
