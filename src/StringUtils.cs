using System.Globalization;

/// <summary>
/// String formatting shared by the views.
/// </summary>
public static class StringUtils
{
    public static string Format(string format, params object[] args)
    {
        return string.Format(format, args);
    }

    /// <summary>
    /// A number with thousands separators: 1000 gives "1,000".
    /// </summary>
    public static string FormatNum(long num)
    {
        return num.ToString("#,0", CultureInfo.InvariantCulture);
    }
}
