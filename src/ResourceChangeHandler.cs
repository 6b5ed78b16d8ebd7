/// <summary>
/// Parameterless void callback type that carries no data.
/// </summary>
public delegate void ResourceChangeHandler();
