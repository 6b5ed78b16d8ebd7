/// <summary>
/// Parameterless void callback type that returns nothing.
/// </summary>
public delegate void StaticMoveFinishedFunc();
