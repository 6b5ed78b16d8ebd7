/// <summary>
/// Parameterless void callback type that can be assigned any matching method or lambda.
/// </summary>
public delegate void TimeCallBack();
