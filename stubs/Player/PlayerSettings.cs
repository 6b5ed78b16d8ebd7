// The Player's settings file: "key = value" lines. data, resources, streamingAssets, frameRate and
// screen set the engine's folders and frame; host.NAME = 127.0.0.1:PORT maps a host name the code
// names to this machine; device.METHOD = VALUE answers the Android device; static.Type.member =
// VALUE sets a public static of the game before the scene starts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class PlayerSettings
{
    public static readonly Dictionary<string, string> Values = new Dictionary<string, string>();

    public static void Load(string file)
    {
        foreach (var raw in File.ReadAllLines(file))
        {
            string line = raw.Trim();
            int eq = line.IndexOf('=');
            if (line.StartsWith("#") || eq < 0) continue;
            Values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
        string value;
        if (Values.TryGetValue("data", out value)) Settings.DataFolder = value;
        if (Values.TryGetValue("resources", out value)) Settings.ResourcesFolder = value;
        if (Values.TryGetValue("streamingAssets", out value)) Settings.StreamingAssetsFolder = value;
        if (Values.TryGetValue("frameRate", out value)) Application.targetFrameRate = int.Parse(value);
        if (Values.TryGetValue("screen", out value))
        {
            string[] wh = value.Split('x');
            UnityEngine.Screen.width = int.Parse(wh[0]);
            UnityEngine.Screen.height = int.Parse(wh[1]);
        }
        foreach (var pair in Values)
        {
            if (pair.Key.StartsWith("host.")) Settings.Hosts[pair.Key.Substring(5)] = pair.Value;
            else if (pair.Key.StartsWith("device.")) Settings.Device[pair.Key.Substring(7)] = pair.Value;
            else if (pair.Key.StartsWith("static.")) SetStatic(pair.Key.Substring(7), pair.Value);
        }
    }

    static void SetStatic(string member, string value)
    {
        int dot = member.LastIndexOf('.');
        Type type = Calls.FindType(member.Substring(0, dot));
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
        FieldInfo field = type.GetField(member.Substring(dot + 1), flags);
        if (field != null) field.SetValue(null, Calls.Convert(value, field.FieldType));
        else type.GetProperty(member.Substring(dot + 1), flags).SetValue(null, Calls.Convert(value, type.GetProperty(member.Substring(dot + 1), flags).PropertyType), null);
    }
}
