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
        /// <summary>
        /// This stub reports only 0 or 1, done or not; Unity's WWW also reports fractional progress
        /// while a download is under way.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { Wait(); return failure; } }
        public byte[] bytes { get { Wait(); return result; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        // A PNG (8-bit RGB or RGBA) is decoded; anything else is a blank texture.
        public Texture2D texture { get { Wait(); return Png.Decode(result) ?? new Texture2D(); } }

        void Wait() { done.WaitOne(); }
        public void Dispose() { }
    }

    /// <summary>
    /// Decodes a PNG of 8-bit RGB or RGBA pixels, not interlaced; null for anything else.
    /// </summary>
    static class Png
    {
        static int Int(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }

        public static Texture2D Decode(byte[] file)
        {
            if (file == null || file.Length < 8 || file[0] != 0x89 || file[1] != (byte)'P') return null;
            int width = 0, height = 0, channels = 0;
            var data = new MemoryStream();
            for (int i = 8; i + 8 <= file.Length;)
            {
                int length = Int(file, i);
                string type = Encoding.ASCII.GetString(file, i + 4, 4);
                if (type == "IHDR")
                {
                    width = Int(file, i + 8);
                    height = Int(file, i + 12);
                    byte depth = file[i + 16], color = file[i + 17], interlace = file[i + 20];
                    if (depth != 8 || (color != 2 && color != 6) || interlace != 0) return null;
                    channels = color == 6 ? 4 : 3;
                }
                else if (type == "IDAT") data.Write(file, i + 8, length);
                i += 12 + length;
            }
            if (channels == 0) return null;
            // The zlib stream: a 2-byte header, then deflate.
            data.Position = 2;
            var raw = new MemoryStream();
            using (var inflate = new System.IO.Compression.DeflateStream(data, System.IO.Compression.CompressionMode.Decompress)) inflate.CopyTo(raw);
            byte[] bytes = raw.ToArray();
            int stride = width * channels;
            var prior = new byte[stride];
            var row = new byte[stride];
            var pixels = new Color32[width * height];
            for (int y = 0; y < height; y++)
            {
                int at = y * (stride + 1), filter = bytes[at];
                for (int x = 0; x < stride; x++)
                {
                    int a = x >= channels ? row[x - channels] : 0, b = prior[x], c = x >= channels ? prior[x - channels] : 0;
                    int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                    int predict = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : 0;
                    row[x] = (byte)(bytes[at + 1 + x] + predict);
                }
                // PNG rows go from the top; the texture's from the bottom.
                int line = (height - 1 - y) * width;
                for (int x = 0; x < width; x++)
                    pixels[line + x] = new Color32(row[x * channels], row[x * channels + 1], row[x * channels + 2], channels == 4 ? row[x * channels + 3] : (byte)255);
                var swap = prior; prior = row; row = swap;
            }
            return new Texture2D(width, height, pixels);
        }
    }

    /// <summary>
    /// The Android device: each call is logged and answers the Player's setting for
    /// "Class.method" or "method", else the default of its return type.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        /// <summary>
        /// The arguments are ignored and no Java object is made; Unity builds the Java object
        /// through JNI with these arguments.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public static readonly List<string> Calls = new List<string>();

        protected T Answer<T>(string method, object[] args)
        {
            string call = className + "." + method + "(" + string.Join(", ", (args ?? new object[0]).Select(a => "" + a)) + ")";
            Calls.Add(call);
            Console.Error.WriteLine("device: " + call);
            string value;
            if (!Settings.Device.TryGetValue(className + "." + method, out value) && !Settings.Device.TryGetValue(method, out value))
                return default(T);
            if (typeof(T) == typeof(string)) return (T)(object)value;
            return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public void Call(string methodName, params object[] args) { Answer<object>(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Answer<object>(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
        public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName, null); }
        /// <summary>
        /// Does nothing here; Unity's Dispose releases the reference to the Java object.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
