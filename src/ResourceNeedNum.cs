/// <summary>
/// Callback with no parameters that returns a long.
/// </summary>
public delegate long ResourceNeedNum();
