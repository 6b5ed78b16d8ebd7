/// <summary>
/// Void callback type that takes no parameters.
/// </summary>
public delegate void StartDownLoadBundleDelegate();
