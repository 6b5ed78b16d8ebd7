/// <summary>
/// Callback that receives one file name string.
/// </summary>
public delegate void downloadFinishDelegate(string _fileName);
