// Stand-in for the game engine's player loop: the scene's roots, the lifecycle messages (Awake,
// OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), coroutines, Invoke and the deferred
// Destroy. The Player calls Tick once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
        }

        public static IList<GameObject> Roots() { return roots.Where(g => !g.destroyed).ToList(); }

        internal static IEnumerable<GameObject> AllObjects()
        {
            var stack = new Stack<Transform>(Roots().Select(g => g.transform).Reverse());
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        /// <summary>
        /// One frame: Start for new behaviours, FixedUpdate (one step a frame), Update, due Invokes
        /// and coroutines, LateUpdate, then the Destroys asked for during the frame. A behaviour
        /// enabled or disabled during the frame gets the later messages by its state at that time.
        /// </summary>
        public static void Tick(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            RunStarts();
            SendAll("FixedUpdate");
            SendAll("Update");
            RunInvokes();
            RunCoroutines(false);
            SendAll("LateUpdate");
            RunCoroutines(true);
            RunDestroys();
        }

        static void SendAll(string message)
        {
            behaviours.RemoveAll(b => b.destroyed);
            foreach (var mb in behaviours.ToList()) if (mb.started && mb.isActiveAndEnabled) Send(mb, message);
        }

        static List<MonoBehaviour> Live()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.Where(b => b.isActiveAndEnabled).ToList();
        }

        static void RunStarts()
        {
            foreach (var mb in Live())
            {
                if (mb.started || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                object result = Send(mb, "Start");
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && !c.gameObject.isAsset && c.gameObject.activeInHierarchy) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (!behaviours.Contains(mb)) behaviours.Add(mb);
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (enabled) Activate(mb);
            else Send(mb, "OnDisable");
        }

        /// <summary>
        /// A GameObject became active or inactive in the hierarchy: the same for each descendant
        /// that is active itself, parent first.
        /// </summary>
        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed) continue;
                if (active) Activate(mb);
                else if (mb.awoken)
                {
                    if (mb.enabled) Send(mb, "OnDisable");
                    foreach (var co in mb.coroutines) co.stopped = true;
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelfValue) ActiveChanged(child.gameObject, active);
            }
        }

        public static void Destroy(Object obj, float delay = 0f)
        {
            if (obj) toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            var due = toDestroy.Where(p => p.Value <= Time.time).ToList();
            foreach (var p in due) toDestroy.Remove(p);
            foreach (var p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                bool wasActive = go.activeInHierarchy;
                if (wasActive) ActiveChanged(go, false);
                SendDestroy(go);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Transform t)
            {
                // Destroying a Transform here destroys its whole GameObject. Unity refuses this
                // instead: it logs an error that a Transform component cannot be destroyed and
                // leaves the object in place.
                DestroyNow(t.gameObject);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.isActiveAndEnabled) Send(mb, "OnDisable");
                    Send(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void SendDestroy(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray()) SendDestroy(child.gameObject);
            foreach (var c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
        }

        public static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            owner.coroutines.Add(co);
            running.Add(co);
            co.Step();
            return co;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in running.ToList())
            {
                if (co.stopped || co.done || !co.owner || !co.owner.gameObject.activeInHierarchy) co.stopped = true;
                else if (co.Ready(endOfFrame)) co.Step();
            }
            running.RemoveAll(c => c.stopped || c.done);
            foreach (var mb in behaviours) mb.coroutines.RemoveAll(c => c.stopped || c.done);
        }

        internal static void Invoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.target == target && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invocations.Any(i => i.target == target && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (var inv in invocations.Where(i => i.due <= Time.time).ToList())
            {
                if (inv.repeat > 0) inv.due += inv.repeat;
                else invocations.Remove(inv);
                if (inv.target && inv.target.isActiveAndEnabled) Send(inv.target, inv.method);
            }
            invocations.RemoveAll(i => !i.target);
        }

        public static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            }
            methods[key] = found;
            return found;
        }

        /// <summary>
        /// Calls a message on a behaviour as the engine does: by name, public or not; an exception
        /// is logged and the frame goes on.
        /// </summary>
        static object Send(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null || m.GetParameters().Length != 0) return null;
            return Run(mb, m, new object[0]);
        }

        internal static bool Call(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            Run(mb, m, m.GetParameters().Length == 0 ? new object[0] : new[] { value });
            return true;
        }

        static object Run(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        /// <summary>
        /// A script's exception goes to standard error even when the game turned its log off.
        /// </summary>
        public static void LogException(Exception e)
        {
            // In this stub the exception goes only to standard error, and
            // Application.logMessageReceived never receives it. Unity passes a script's uncaught
            // exception to that event as LogType.Exception.
            Console.Error.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        /// <summary>
        /// Runs an action as the engine runs a script: an exception is logged, not thrown.
        /// </summary>
        public static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }
    }
}
