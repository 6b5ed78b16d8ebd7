/// <summary>
/// Parameterless void callback type whose handlers receive no arguments.
/// </summary>
public delegate void ScienceChangeHandler();
