/// <summary>
/// Void callback type with no parameters and no return value.
/// </summary>
public delegate void UserStateHandler();
