/*
 * Callback signature for a completed file, receiving ScanEventArgs.
 */
namespace ICSharpCode.SharpZipLib.Core
{
	public delegate void CompletedFileHandler(object sender, ScanEventArgs e);
}
