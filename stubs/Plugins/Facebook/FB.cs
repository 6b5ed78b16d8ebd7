// Stand-in for the sign-in SDK (Facebook.Unity): the members the game calls. A sign-in always
// succeeds, with a made-up user id and token; each call is logged.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);

    public class AccessToken
    {
        public string UserId { get; set; }
        public string TokenString { get; set; }
    }

    public interface ILoginResult
    {
        AccessToken AccessToken { get; }
    }

    public static class FB
    {
        class LoginResult : ILoginResult
        {
            public AccessToken AccessToken { get; set; }
        }

        public static void Init()
        {
            Console.Error.WriteLine("sign-in: FB.Init()");
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            var token = new AccessToken { UserId = "100000000000001", TokenString = Guid.NewGuid().ToString("N") };
            Console.Error.WriteLine("sign-in: FB.LogInWithReadPermissions(" + string.Join(",", permissions) + ") -> " + token.UserId);
            callback(new LoginResult { AccessToken = token });
        }
    }
}
