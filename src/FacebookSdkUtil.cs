using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// The game's bridge to the sign-in SDK.
/// </summary>
public class FacebookSdkUtil
{
    /// <summary>
    /// The token of the last sign-in.
    /// </summary>
    public static AccessToken accessToken;

    public static void init()
    {
        FB.Init();
    }

    /// <summary>
    /// Signs in, keeps the token and calls back.
    /// </summary>
    public static void login(System.Action callBack)
    {
        FB.LogInWithReadPermissions(new List<string> { "public_profile" }, result =>
        {
            accessToken = result.AccessToken;
            if (callBack != null)
            {
                callBack();
            }
        });
    }
}
