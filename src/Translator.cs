/// <summary>
/// Callback that hands a single result string to its handler.
/// </summary>
public delegate void TranslateCallBack(string result);
