/*
 * Extension methods that read an XmlAttribute as int, long, float or string. A missing attribute
 * gives 0 or an empty string, and text that fails to parse also gives 0.
 */
using System.Globalization;
using System.Xml;


public static class ClientDataExtHelper
{
    public static int TryParseInt(this XmlAttribute val)
    {
        if (val == null)
        {
            return 0;
        }
        int id;
        // TryParse sets id to 0 on failure, so "abc" reads as 0, just like a missing attribute.
        int.TryParse(val.Value, out id);
        return id;
    }

    public static long TryParseLong(this XmlAttribute val)
    {
        if (val == null)
        {
            return 0;
        }
        long id;
        long.TryParse(val.Value, out id);
        return id;
    }

    /// <summary>
    /// The tables write floats with a dot, so they are read in the invariant culture.
    /// </summary>
    public static float TryParseFloat(this XmlAttribute val)
    {
        if (val == null)
        {
            return 0;
        }
        float id;
        // AllowThousands accepts group commas, so "1,234.5" reads as 1234.5.
        float.TryParse(val.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out id);
        return id;
    }

    public static string TryParseString(this XmlAttribute val)
    {
        if (val == null)
        {
            return string.Empty;
        }
        return val.Value;
    }
}
