/*
 * File callback signature that shares the ScanEventArgs shape of CompletedFileHandler.
 */
namespace ICSharpCode.SharpZipLib.Core
{
	public delegate void ProcessFileHandler(object sender, ScanEventArgs e);
}
