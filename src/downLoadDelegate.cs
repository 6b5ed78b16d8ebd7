/// <summary>
/// Download callback taking a URL array and a base URL, and returning a bool.
/// </summary>
public delegate bool downLoadDelegate(string[] _url, string _baseUrl);
