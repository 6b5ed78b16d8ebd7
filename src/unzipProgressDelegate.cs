/// <summary>
/// Callback that receives unzip progress as a single float.
/// </summary>
public delegate void unzipProgressDelegate(float progress);
