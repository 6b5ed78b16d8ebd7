/// <summary>
/// Callback that receives a single long selection count.
/// </summary>
public delegate void UpdateSelectCount(long selectNum);
