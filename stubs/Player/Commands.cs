// The Player's commands, one a line on standard input: dump [PATH], click PATH, type PATH TEXT,
// tap X Y, drag X1 Y1 X2 Y2, wait SECONDS, call Type.Method ARGS, quit. A PATH's name may end
// with #N for the Nth active sibling of that name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

class Commands
{
    public bool Quit;

    /// <summary>
    /// Runs one command line; gives the seconds to run frames for before the next command.
    /// </summary>
    public double Execute(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return 0;
        string[] words = line.Split(new[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "quit":
                    Quit = true;
                    break;
                case "wait":
                    return double.Parse(rest, CultureInfo.InvariantCulture);
                case "dump":
                    Dump(rest);
                    break;
                case "click":
                    Find(rest).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    break;
                case "type":
                    Type(rest);
                    break;
                case "tap":
                case "drag":
                    float[] p = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                    var from = new Vector2(p[0], p[1]);
                    Input.QueuePointer(from, p.Length > 3 ? new Vector2(p[2], p[3]) : from, words[0] == "tap" ? 1 : 10);
                    break;
                case "call":
                    Calls.Run(rest);
                    break;
                default:
                    Console.WriteLine("error: unknown command " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            if (e is System.Reflection.TargetInvocationException && e.InnerException != null)
            {
                // The game's own exception: its stack goes to the log.
                e = e.InnerException;
                Engine.LogException(e);
            }
            Console.WriteLine("error: " + e.Message);
        }
        return 0;
    }

    void Type(string rest)
    {
        // The path is the first word; a path with spaces may be quoted.
        string path, text;
        if (rest.StartsWith("\""))
        {
            int end = rest.IndexOf('"', 1);
            path = rest.Substring(1, end - 1);
            text = rest.Substring(end + 1).Trim();
        }
        else
        {
            string[] parts = rest.Split(new[] { ' ' }, 2);
            path = parts[0];
            text = parts.Length > 1 ? parts[1] : "";
        }
        UIInput input = Find(path).GetComponent<UIInput>();
        if (input == null) throw new ArgumentException(path + " has no UIInput");
        // An input whose BoxCollider is off takes no touch, so nothing can be typed into it.
        BoxCollider box = input.GetComponent<BoxCollider>();
        if (box != null && !box.enabled) return;
        input.value = text;
        input.Submit();
    }

    static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

    /// <summary>
    /// An active object by its path from a root, or else by the end of its path ("…/" in front
    /// is allowed); a name in the path may leave out the engine's "(Clone)".
    /// </summary>
    public static GameObject Find(string path)
    {
        path = path.Trim();
        foreach (var prefix in new[] { "…/", ".../", "/" })
            if (path.StartsWith(prefix)) path = path.Substring(prefix.Length);
        string[] parts = path.Split('/');
        var all = Active().ToList();
        GameObject found = all.FirstOrDefault(g => PathOf(g.transform) == path)
            ?? all.FirstOrDefault(g => EndsWith(g.transform, parts));
        if (found == null) throw new ArgumentException("no active object " + path);
        return found;
    }

    static bool EndsWith(Transform t, string[] parts)
    {
        for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
        {
            if (t == null || !Matches(t, parts[i])) return false;
        }
        return true;
    }

    /// <summary>
    /// A name, or "name#N" for the Nth (from 1) active sibling of that name.
    /// </summary>
    static bool Matches(Transform t, string part)
    {
        string[] p = part.Split('#');
        Func<Transform, bool> named = c => c.name == p[0] || c.name == p[0] + "(Clone)";
        if (!named(t)) return false;
        if (p.Length == 1) return true;
        if (t.parent == null) return p[1] == "1";
        var same = t.parent.Cast<Transform>().Where(c => c.gameObject.activeSelf && named(c)).ToList();
        return same.IndexOf(t) + 1 == int.Parse(p[1]);
    }

    static IEnumerable<GameObject> Active()
    {
        foreach (var root in Engine.Roots())
            foreach (var go in Walk(root.transform))
                yield return go;
    }

    static IEnumerable<GameObject> Walk(Transform t)
    {
        if (!t.gameObject.activeSelf) yield break;
        yield return t.gameObject;
        foreach (Transform child in t)
            foreach (var go in Walk(child))
                yield return go;
    }

    void Dump(string path)
    {
        var sb = new StringBuilder();
        var roots = path.Length == 0 ? Engine.Roots().Where(r => r.activeSelf).Select(r => r.transform) : new[] { Find(path).transform };
        foreach (var root in roots)
            foreach (var go in Walk(root))
                sb.AppendLine(PathOf(go.transform) + Widgets(go));
        Console.Write(sb.ToString());
        Console.Out.Flush();
    }

    static string Widgets(GameObject go)
    {
        var sb = new StringBuilder();
        foreach (var c in go.GetComponents<Component>())
        {
            switch (c)
            {
                case UILabel label: sb.AppendFormat(" [UILabel \"{0}\"]", label.text.Replace("\n", "\\n")); break;
                case UISprite sprite: sb.AppendFormat(" [UISprite {0}]", sprite.spriteName); break;
                case UIButton button: sb.AppendFormat(" [UIButton {0}]", button.isEnabled ? "enabled" : "disabled"); break;
                case UIInput input: sb.AppendFormat(" [UIInput \"{0}\"]", input.value); break;
                case UISlider slider: sb.AppendFormat(CultureInfo.InvariantCulture, " [UISlider {0:0.###}]", slider.value); break;
                case UIToggle toggle: sb.AppendFormat(" [UIToggle {0}]", toggle.value ? "on" : "off"); break;
                case UnityEngine.UI.Text text: sb.AppendFormat(" [Text \"{0}\"]", text.text); break;
            }
        }
        return sb.ToString();
    }
}
