/// <summary>
/// Parameterless void callback type that carries no arguments.
/// </summary>
public delegate void UpdateCallBack();
