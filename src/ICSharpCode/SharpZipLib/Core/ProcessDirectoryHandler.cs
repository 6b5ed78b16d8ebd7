/*
 * Directory callback signature taking a sender and DirectoryEventArgs.
 */
namespace ICSharpCode.SharpZipLib.Core
{
	public delegate void ProcessDirectoryHandler(object sender, DirectoryEventArgs e);
}
