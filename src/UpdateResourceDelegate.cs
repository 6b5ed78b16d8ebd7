/// <summary>
/// Callback taking a BundlePart and a params string array, so it can be called with zero or more
/// strings.
/// </summary>
public delegate void UpdateResourceDelegate(BundlePart part, params string[] args);
