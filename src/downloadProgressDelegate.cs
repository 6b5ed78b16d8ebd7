/// <summary>
/// Callback that receives a single string parameter named param.
/// </summary>
public delegate void downloadProgressDelegate(string param);
