// Stand-in for the engine's player loop, driven by a host program: it builds a scene, calls
// Load, then steps frames and feeds input. One static world; Clear empties it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
        internal static bool loading;
        static int frame;
        static HashSet<long> touching = new HashSet<long>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>True once the game has called Application.Quit.</summary>
        public static bool quit { get; internal set; }

        /// <summary>Empties the world and sets time to 0, so a scene can be built again.</summary>
        public static void Clear()
        {
            loading = false;
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null && g.activeInHierarchy) Activation(g, false);
            foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
            objects.Clear(); coroutines.Clear(); destroys.Clear(); touching.Clear();
            Time.time = 0; Time.deltaTime = 0; frame = 0; quit = false;
            Input.down = Input.up = false; Input.key = null;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Microphone.Reset();
            TouchScreenKeyboard.current = null;
            PlayerPrefs.Reload();
            loading = true;
        }

        /// <summary>Ends scene building: Awake and OnEnable run on every active script, in creation order.</summary>
        public static void Load()
        {
            loading = false;
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray()) Enable(c);
        }

        static void Enable(Component c)
        {
            Wake(c);
            if (c is Animation) ((Animation)c).AutoPlay();
            if (c is ParticleSystem) ((ParticleSystem)c).Clear();
            AudioSource a = c as AudioSource;
            if (a != null && a.playOnAwake && a.clip != null) a.Play();
        }

        internal static void Wake(Component c)
        {
            MonoBehaviour m = c as MonoBehaviour;
            if (m == null || m.destroyed || !m.gameObject.activeInHierarchy) return;
            if (!m.awoken) { m.awoken = true; Call(m, "Awake", null); }
            if (m.enabled && !m.onEnabled && m.gameObject.activeInHierarchy) { m.onEnabled = true; Call(m, "OnEnable", null); }
        }

        static void Sleep(Component c)
        {
            MonoBehaviour m = c as MonoBehaviour;
            if (m != null && m.onEnabled) { m.onEnabled = false; Call(m, "OnDisable", null); }
            coroutines.RemoveAll(r => r.owner == c);
        }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (Transform t in g.transform.children.ToArray())
                foreach (GameObject d in Tree(t.gameObject)) yield return d;
        }

        internal static void Activation(GameObject g, bool on)
        {
            if (loading) return;
            foreach (Component c in g.components.ToArray())
                if (on) Enable(c); else Sleep(c);
            foreach (Transform t in g.transform.children.ToArray())
                if (t.gameObject.activeSelf) Activation(t.gameObject, on);
        }

        internal static object Call(Component c, string name, object arg)
        {
            string key = c.GetType().FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = c.GetType(); t != null && m == null; t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
                methods[key] = m;
            }
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new object[] { arg == null || ps[0].ParameterType.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, ps[0].ParameterType) };
            object result;
            try { result = m.Invoke(c, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (name == "Start" && result is IEnumerator) Run((MonoBehaviour)c, (IEnumerator)result, null);
            return result;
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = name };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
            object y = c.routine.Current;
            // Any yielded value other than WaitForSeconds or WaitForEndOfFrame waits one frame in
            // this stub, and that includes a Coroutine or another IEnumerator; Unity instead waits
            // for a yielded coroutine to finish.
            c.until = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0;
            c.endOfFrame = y is WaitForEndOfFrame;
            c.frame = c.endOfFrame ? frame : frame + 1;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && c.endOfFrame == endOfFrame && c.frame <= frame && c.until <= Time.time + 1e-4f)
                    Resume(c);
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) list.Add((MonoBehaviour)c);
            return list;
        }

        static bool Live(MonoBehaviour m) { return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy; }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt;
            Time.time += dt;
            Microphone.Advance(dt);
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour m in scripts)
                if (Live(m) && !m.started) { m.started = true; Call(m, "Start", null); }
            foreach (MonoBehaviour m in scripts)
                if (Live(m)) Call(m, "Update", null);
            RunCoroutines(false);
            // Physics here steps once per frame, by the frame's dt, after Update and the per-frame
            // coroutines; Unity instead runs its physics on a fixed timestep, zero or more times
            // per frame, before Update.
            Physics.Step(dt, objects, touching);
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is Animation) ((Animation)c).Advance(dt);
                        if (c is ParticleSystem) ((ParticleSystem)c).Advance(dt);
                    }
            foreach (MonoBehaviour m in scripts)
                if (Live(m)) Call(m, "LateUpdate", null);
            RunCoroutines(true);
            foreach (KeyValuePair<float, Object> d in destroys.ToArray())
                if (d.Key <= Time.time + 1e-4f) { destroys.Remove(d); DestroyNow(d.Value); }
            Input.down = Input.up = false;
            Input.key = null;
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            GameObject g = o as GameObject;
            if (g == null)
            {
                Component c = o as Component;
                if (c != null) { Sleep(c); c.gameObject.Detach(c); }
                o.destroyed = true;
                return;
            }
            if (g.activeInHierarchy) Activation(g, false);
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            foreach (GameObject d in new List<GameObject>(Tree(g)))
            {
                d.destroyed = true;
                foreach (Component c in d.components) c.destroyed = true;
                objects.Remove(d);
            }
        }

        /// <summary>Copies a tree: serialized fields are copied, references into the tree point at the copies.</summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasLoading = loading;
            loading = true;
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            copy.transform.parent = parent;
            foreach (KeyValuePair<Object, Object> p in map)
                if (p.Key is Component) CopyFields((Component)p.Key, (Component)p.Value, map);
            loading = wasLoading;
            // The clone's root is always made active in this stub, unlike Unity, where Instantiate
            // leaves the copy active or inactive as its original was.
            copy.SetActive(true);
            return copy;
        }

        static GameObject CopyTree(GameObject g, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(g.name);
            copy.tag = g.tag;
            copy.SetActive(false);
            map[g] = copy;
            map[g.transform] = copy.transform;
            foreach (Component c in g.components)
                if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform t in g.transform.children)
            {
                GameObject child = CopyTree(t.gameObject, map);
                child.transform.parent = copy.transform;
                child.SetActive(t.gameObject.activeSelf);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if (o != null && map.ContainsKey(o)) return map[o];
            if (v is Material) return ((Material)v).Copy();
            Array a = v as Array;
            if (a != null)
            {
                Array b = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
                return b;
            }
            // A value that is not a mapped object, a Material or an array is shared, not copied,
            // so a List or a serializable class in a field is the same instance in the original
            // and the clone; Unity gives the clone its own copies of serialized lists and classes.
            return v;
        }

        // Host input: each lasts for the next frame.
        public static void Press(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Input.down = true; }
        public static void Release(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Input.up = true; }
        public static void Key(string name) { Input.key = name; }

        /// <summary>The object named, active, first made first.</summary>
        public static GameObject Find(string name)
        {
            return objects.Find(g => g.name == name && g.activeInHierarchy);
        }

        public static List<GameObject> All { get { return objects; } }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
