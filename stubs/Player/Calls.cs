// The Player's "call Type.Method ARGS": a public method of the game, static or on the type's
// Instance (or a Singleton's GetInstance(), or the open view of that type). Arguments are strings,
// numbers, enum member names, null, "-" (a delegate that does nothing), a JSON object for a class
// (a component is added to a new GameObject first; a hero given by its heroId alone is the login
// data's hero) and a config-table key for a table record.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using LitJson;
using UnityEngine;

static class Calls
{
    const BindingFlags Statics = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

    public static Type FindType(string name)
    {
        Type type = new[] { typeof(UIManager).Assembly, typeof(UnityEngine.Object).Assembly }
            .SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.FullName == name || t.Name == name);
        if (type == null) throw new ArgumentException("no type " + name);
        return type;
    }

    public static void Run(string text)
    {
        List<string> words = Split(text);
        string spec = words[0];
        List<string> args = words.Skip(1).ToList();

        string generic = null;
        int lt = spec.IndexOf('<');
        if (lt >= 0)
        {
            generic = spec.Substring(lt + 1, spec.Length - lt - 2);
            spec = spec.Substring(0, lt);
        }
        string[] parts = spec.Split('.');
        string methodName = parts[parts.Length - 1];
        Type type = FindType(string.Join(".", parts.Take(parts.Length - 1).Where(p => p != "Instance")));

        var candidates = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
            .Where(m => m.Name == methodName && (generic == null) == !m.IsGenericMethodDefinition)
            .Select(m => generic == null ? m : m.MakeGenericMethod(generic.Split(',').Select(g => FindType(g.Trim())).ToArray()))
            .Where(m => m.GetParameters().Length >= args.Count && m.GetParameters().Skip(args.Count).All(p => p.IsOptional || typeof(Delegate).IsAssignableFrom(p.ParameterType)))
            .OrderBy(m => m.GetParameters().Length).ToList();
        if (candidates.Count == 0) throw new ArgumentException("no method " + methodName + " of " + type.Name + " takes " + args.Count + " arguments");

        Exception failure = null;
        foreach (var method in candidates)
        {
            object[] values;
            try
            {
                var ps = method.GetParameters();
                // An omitted delegate is null.
                values = ps.Select((p, i) => i < args.Count ? Convert(args[i], p.ParameterType) : p.IsOptional ? p.DefaultValue : null).ToArray();
            }
            catch (Exception e)
            {
                failure = e;
                continue;
            }
            object target = method.IsStatic ? null : Target(type);
            object result = method.Invoke(target, values);
            if (method.ReturnType != typeof(void)) Console.WriteLine("=> " + Show(result));
            return;
        }
        throw failure;
    }

    static object Target(Type type)
    {
        PropertyInfo prop = type.GetProperty("Instance", Statics);
        if (prop != null && prop.GetValue(null, null) != null) return prop.GetValue(null, null);
        FieldInfo field = type.GetField("Instance", Statics) ?? type.GetField("instance", Statics);
        if (field != null && field.GetValue(null) != null) return field.GetValue(null);
        MethodInfo get = type.GetMethod("GetInstance", Statics, null, Type.EmptyTypes, null);
        if (get != null) return get.Invoke(null, null);
        if (typeof(Component).IsAssignableFrom(type))
        {
            var open = Engine.Roots().SelectMany(r => r.GetComponentsInChildren(type)).FirstOrDefault();
            if (open != null) return open;
        }
        throw new ArgumentException("no instance of " + type.Name);
    }

    static Component[] GetComponentsInChildren(this GameObject go, Type type)
    {
        return go.GetComponentsInChildren<Component>().Where(type.IsInstanceOfType).ToArray();
    }

    /// <summary>
    /// Words separated by spaces; "quoted text" and {JSON} stay one word.
    /// </summary>
    static List<string> Split(string text)
    {
        var words = new List<string>();
        int i = 0;
        while (i < text.Length)
        {
            if (text[i] == ' ') { i++; continue; }
            int start = i;
            if (text[i] == '"')
            {
                i = text.IndexOf('"', i + 1) + 1;
                if (i == 0) i = text.Length;
            }
            else if (text[i] == '{' || text[i] == '[')
            {
                int depth = 0;
                bool quoted = false;
                for (; i < text.Length; i++)
                {
                    char c = text[i];
                    if (c == '"' && text[i - 1] != '\\') quoted = !quoted;
                    if (quoted) continue;
                    if (c == '{' || c == '[') depth++;
                    if ((c == '}' || c == ']') && --depth == 0) { i++; break; }
                }
            }
            else
            {
                while (i < text.Length && text[i] != ' ') i++;
            }
            words.Add(text.Substring(start, i - start));
        }
        return words;
    }

    public static object Convert(string arg, Type type)
    {
        if (arg == "null") return null;
        if (typeof(Delegate).IsAssignableFrom(type))
        {
            if (arg != "-") throw new ArgumentException("a delegate is given as - or null");
            var ps = type.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Type ret = type.GetMethod("Invoke").ReturnType;
            Expression body = ret == typeof(void) ? (Expression)Expression.Empty() : Expression.Default(ret);
            return Expression.Lambda(type, body, ps).Compile();
        }
        if (arg.Length >= 2 && arg[0] == '"' && arg[arg.Length - 1] == '"') arg = arg.Substring(1, arg.Length - 2);
        if (type == typeof(string) || type == typeof(object)) return arg;
        if (type.IsEnum) return Enum.Parse(type, arg);
        if (type == typeof(bool)) return bool.Parse(arg);
        if (type.IsPrimitive || type == typeof(decimal)) return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        if (typeof(ITableBase).IsAssignableFrom(type) && !arg.StartsWith("{"))
        {
            int id;
            var find = typeof(TableDataManager).GetMethods().First(m => m.Name == "GetTableData" && m.GetParameters().Length == 1
                && m.GetParameters()[0].ParameterType == (int.TryParse(arg, out id) ? typeof(int) : typeof(string)));
            object row = find.MakeGenericMethod(type).Invoke(TableDataManager.Instance, new object[] { int.TryParse(arg, out id) ? (object)id : arg });
            if (row == null) throw new ArgumentException("no " + type.Name + " row " + arg);
            return row;
        }
        return FromJson(JsonMapper.ToObject(arg), type);
    }

    static object FromJson(JsonData json, Type type)
    {
        if (json == null) return null;
        if (type == typeof(string)) return (string)json;
        if (type.IsEnum) return json.IsString ? Enum.Parse(type, (string)json) : Enum.ToObject(type, (int)json);
        if (type == typeof(bool)) return (bool)json;
        if (type.IsPrimitive) return System.Convert.ChangeType(json.IsInt ? (object)(int)json : json.IsLong ? (object)(long)json : json.IsDouble ? (object)(double)json : json.ToString(), type, CultureInfo.InvariantCulture);
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            var list = (IList)Activator.CreateInstance(type);
            for (int i = 0; i < json.Count; i++) list.Add(FromJson(json[i], type.GetGenericArguments()[0]));
            return list;
        }
        // A hero named only by its id is the login data's hero.
        if (type == typeof(common.UserHero) && json.Keys.Count == 1 && json.Keys.Contains("heroId") && GlobalData.GetUserHeroByID((int)json["heroId"]) != null)
            return GlobalData.GetUserHeroByID((int)json["heroId"]);
        object obj = typeof(Component).IsAssignableFrom(type)
            ? new GameObject(type.Name).AddComponent(type)
            : Activator.CreateInstance(type, true);
        foreach (string key in json.Keys)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            FieldInfo f = type.GetField(key, flags);
            PropertyInfo p = f == null ? type.GetProperty(key, flags) : null;
            if (f == null && p == null) throw new ArgumentException(type.Name + " has no member " + key);
            Type memberType = f != null ? f.FieldType : p.PropertyType;
            object value = FromJson(json[key], memberType);
            if (f != null) f.SetValue(obj, value);
            else if (p.CanWrite) p.SetValue(obj, value, null);
            else if (value is IList items && p.GetValue(obj, null) is IList existing)
                foreach (var item in items) existing.Add(item);
        }
        return obj;
    }

    static string Show(object value)
    {
        if (value == null) return "null";
        if (value is string s) return s;
        if (value is UnityEngine.Object o) return o.name;
        if (value is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Show)) + "]";
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
