// Stand-in for the game engine's web requests: real HTTP through System.Net on a background task
// (host names mapped by Settings.MapUrl), and file:// reads of local files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); }
        }
    }

    public class WWW : IDisposable
    {
        readonly ManualResetEvent done = new ManualResetEvent(false);
        byte[] result = new byte[0];
        string failure;

        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, WWWForm form) : this(url, form.data) { }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            // A thread of its own: blocking requests on pool threads would starve the pool that
            // System.Net itself needs.
            string target = Settings.MapUrl(url);
            var thread = new Thread(() => { Fetch(target, postData); done.Set(); }) { IsBackground = true };
            thread.Start();
        }

        void Fetch(string target, byte[] postData)
        {
            try
            {
                Uri uri;
                if (!Uri.TryCreate(target, UriKind.Absolute, out uri) || uri.IsFile)
                {
                    result = File.ReadAllBytes(uri != null ? uri.LocalPath : target);
                    return;
                }
                using (var client = new WebClient())
                {
                    if (postData == null) result = client.DownloadData(uri);
                    else
                    {
                        client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        result = client.UploadData(uri, postData);
                    }
                }
            }
            catch (WebException e) when (e.Response is HttpWebResponse r)
            {
                failure = (int)r.StatusCode + " " + r.StatusDescription;
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return done.WaitOne(0); } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { Wait(); return failure; } }
        public byte[] bytes { get { Wait(); return result; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { Wait(); return new Texture2D(); } }

        void Wait() { done.WaitOne(); }
        public void Dispose() { }
    }

    /// <summary>
    /// The Android device: each call is logged and answers the Player's setting for
    /// "Class.method" or "method", else the default of its return type.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public static readonly List<string> Calls = new List<string>();

        protected T Answer<T>(string method, object[] args)
        {
            string call = className + "." + method + "(" + string.Join(", ", (args ?? new object[0]).Select(a => "" + a)) + ")";
            Calls.Add(call);
            Console.Error.WriteLine("device: " + call);
            string value;
            if (!Settings.Device.TryGetValue(className + "." + method, out value) && !Settings.Device.TryGetValue(method, out value))
                return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + method) : default(T);
            if (typeof(T) == typeof(string)) return (T)(object)value;
            return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public void Call(string methodName, params object[] args) { Answer<object>(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Answer<object>(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
        public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName, null); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
