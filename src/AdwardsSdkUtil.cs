using UnityEngine;

/// <summary>
/// The game's bridge to the ad-conversion reporter on the device.
/// </summary>
public class AdwardsSdkUtil
{
    public const string ADWORDS_LABEL_LOGIN = "login";
    public const string ADWORDS_LABEL_PERCHASE = "purchase";

    const string ReporterClass = "com.google.ads.conversiontracking.AdWordsConversionReporter";

    public static void report(string label)
    {
        using (AndroidJavaClass reporter = new AndroidJavaClass(ReporterClass))
        {
            reporter.CallStatic("reportWithConversionId", label);
        }
    }

    /// <summary>
    /// Reports a purchase conversion with its value and currency.
    /// </summary>
    public static void reportPerchase(string label, string value, string currency)
    {
        using (AndroidJavaClass reporter = new AndroidJavaClass(ReporterClass))
        {
            reporter.CallStatic("reportWithConversionId", label, value, currency);
        }
    }
}
