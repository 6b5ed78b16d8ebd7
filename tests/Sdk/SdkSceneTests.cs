/*
 * Builds the two SDK test scenes and clicks their buttons, then checks the sign-in label and the
 * Android calls recorded in AndroidJavaObject.Calls. Each test destroys the scene's Canvas and
 * SDKTest objects and runs a few frames, so the destroys take effect before the next test builds
 * its scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SdkSceneTests
{
    static void Click(string path)
    {
        GameObject.Find(path).SendMessage("OnClick");
    }

    [Fact]
    public void SignInShowsTheUserAndToken()
    {
        Scenes.Build("TestFacebookSDK");
        Frames.Run(0.1f);
        Click("Canvas/FacebookLogin");
        Assert.Equal(FacebookSdkUtil.accessToken.UserId + " " + FacebookSdkUtil.accessToken.TokenString, GameObject.Find("Canvas/FacebookLog").GetComponent<Text>().text);
        Assert.NotEmpty(FacebookSdkUtil.accessToken.UserId);
        Object.Destroy(GameObject.Find("Canvas"));
        Object.Destroy(GameObject.Find("SDKTest"));
        Frames.Run(0.05f);
    }

    [Fact]
    public void PurchaseReportsAPaymentOnlyForAListedProduct()
    {
        Scenes.Build("TestAdwordsSDK");
        Frames.Run(0.1f);
        // Clears the calls made while the scene started, so only the click's calls are checked.
        AndroidJavaObject.Calls.Clear();
        Click("Canvas/Button2");
        Assert.Contains("com.google.ads.conversiontracking.AdWordsConversionReporter.reportWithConversionId(purchase, 1, CNY)", AndroidJavaObject.Calls);
        // With no product listed, no revenue is tracked.
        Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.StartsWith("com.adjust.sdk.Adjust.trackRevenue"));

        // Listing gold_0 at 4990000 micros makes the revenue call carry 4.99 USD.
        Billing.BillingClient.ListProduct("gold_0", "{\"priceCurrencyCode\":\"USD\",\"priceAmountMicros\":\"4990000\"}");
        Click("Canvas/Button2");
        Assert.Contains("com.adjust.sdk.Adjust.trackRevenue(, 4.99, USD)", AndroidJavaObject.Calls);
        Object.Destroy(GameObject.Find("Canvas"));
        Object.Destroy(GameObject.Find("SDKTest"));
        Frames.Run(0.05f);
    }
}
