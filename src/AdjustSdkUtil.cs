using UnityEngine;

/// <summary>
/// The game's bridge to the attribution SDK on the device: it reports events, it never charges.
/// </summary>
public class AdjustSdkUtil
{
    const string AdjustClass = "com.adjust.sdk.Adjust";

    public static void init()
    {
        using (AndroidJavaClass adjust = new AndroidJavaClass(AdjustClass))
        {
            adjust.CallStatic("onCreate");
        }
    }

    /// <summary>
    /// Reports a payment: its order id, amount and currency.
    /// </summary>
    public static void tracePayEvent(string orderId, float amount, string currency)
    {
        using (AndroidJavaClass adjust = new AndroidJavaClass(AdjustClass))
        {
            adjust.CallStatic("trackRevenue", orderId, amount, currency);
        }
    }
}
