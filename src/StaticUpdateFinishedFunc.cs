/// <summary>
/// Parameterless void callback type with the same shape as StaticMoveFinishedFunc.
/// </summary>
public delegate void StaticUpdateFinishedFunc();
