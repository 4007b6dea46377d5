// Stand-in for the Unity player loop (not a Unity API): Host runs frames in game time, calls the
// scripts' messages, coroutines and Invokes, clones and destroys objects, and lets the start and the
// tests deliver what Unity's physics and input would report (collisions, triggers, clicks).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public sealed class Coroutine {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float resumeAt;
        internal Coroutine waitFor;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Host {
        internal sealed class Call {
            public MonoBehaviour target; public string method; public float at;
            public Call(MonoBehaviour target, string method, float at) { this.target = target; this.method = method; this.at = at; }
        }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        /// <summary>Exceptions the scripts threw; Unity logs them and goes on, and so does the stand-in.</summary>
        public static readonly List<Exception> errors = new List<Exception>();
        /// <summary>While true, added components wait for EndLoad to be woken, as in a loading scene.</summary>
        internal static bool loading;
        internal static string nextScene;

        static Host() {
            // Each method marked [RuntimeInitializeOnLoadMethod] runs once, the first time Host is
            // touched, with no load type; Unity calls them itself at startup, by default after the
            // first scene has loaded.
            foreach (var m in Assembly.Load("Assembly-CSharp").GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                         .Where(m => m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))))
                m.Invoke(null, null);
        }

        /// <summary>Starts loading that scene: the objects made until EndLoad get their fields set before Awake.</summary>
        public static void BeginLoad(string scene) {
            SceneManagement.SceneManager.Activate(scene);
            loading = true;
        }
        /// <summary>Wakes the objects made since BeginLoad, in the order they were made.</summary>
        public static void EndLoad() {
            loading = false;
            foreach (var m in Behaviours().Where(m => !m.awoken && m.go.activeInHierarchy).ToList()) Wake(m);
        }
        /// <summary>A template object (a prefab): never in the scene, only copied by Instantiate.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

        /// <summary>Empties the scene, the timers and the clock, as when the game starts again.</summary>
        public static void Reset() {
            foreach (var go in objects.Where(g => g.transform.parent == null && !Resources.Holds(g)).ToList()) Kill(go);
            objects.RemoveAll(g => g.destroyed);
            invokes.Clear(); coroutines.Clear(); doomed.Clear(); errors.Clear();
            Time.time = 0; Time.frameCount = 0; Time.timeScale = 1; nextScene = null; loading = false;
        }

        internal static IEnumerable<GameObject> Scene() { return objects.Where(g => g.InScene).ToList(); }
        static IEnumerable<MonoBehaviour> Behaviours() {
            return Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }
        static bool Live(MonoBehaviour m) { return !m.destroyed && m.go.InScene && m.go.activeInHierarchy; }

        /// <summary>Runs one frame of dt unscaled seconds.</summary>
        public static void Step(float dt = 0.02f) {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            foreach (var m in Behaviours().Where(m => Live(m) && m.enabled && !m.started)) { m.started = true; Send(m, "Start"); }
            // FixedUpdate runs exactly once per Step, before Update, and Time.fixedDeltaTime is
            // never read; Unity runs FixedUpdate as many times as whole fixed steps fit in the
            // elapsed time, which can be zero or several per frame.
            foreach (var name in new[] { "FixedUpdate", "Update" })
                foreach (var m in Behaviours().Where(m => Live(m) && m.enabled && m.started)) Send(m, name);
            foreach (var c in invokes.Where(c => c.at <= Time.time).ToList()) {
                invokes.Remove(c);
                if (!c.target.destroyed) Send(c.target, c.method, null, true);
            }
            foreach (var c in coroutines.ToList()) {
                if (c.done || !Live(c.owner)) { c.done = true; continue; }
                if (c.frame == Time.frameCount || Time.time < c.resumeAt || (c.waitFor != null && !c.waitFor.done)) continue;
                Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var m in Behaviours().Where(m => Live(m) && m.enabled && m.started)) Send(m, "LateUpdate");
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList()) { doomed.Remove(d); Kill(d.Key); }
            objects.RemoveAll(g => g.destroyed);
            if (nextScene != null) {
                nextScene = null;
                foreach (var go in Scene().Where(g => g.transform.parent == null && !g.keep)) Kill(go);
                objects.RemoveAll(g => g.destroyed);
            }
        }
        /// <summary>Runs frames for that many unscaled seconds.</summary>
        public static void Run(float seconds, float dt = 0.02f) {
            for (float t = 0; t < seconds; t += dt) Step(dt);
        }

        /// <summary>Physics reports a 2D collision between a and b.</summary>
        public static void Collide(GameObject a, GameObject b) {
            // The message goes to both objects whatever components they carry, with no check for
            // colliders or a Rigidbody2D; Unity only reports a contact between two colliders when
            // at least one of them has a Rigidbody2D.
            Send(a, "OnCollisionEnter2D", new Collision2D(b));
            Send(b, "OnCollisionEnter2D", new Collision2D(a));
        }
        /// <summary>Physics reports that a and b entered each other's trigger (2D or 3D, after their colliders).</summary>
        public static void Trigger(GameObject a, GameObject b) {
            foreach (var (self, other) in new[] { (a, b), (b, a) }) {
                // Only the other object's collider is needed here; neither collider has to be a
                // trigger and no rigidbody is required, while Unity sends trigger messages only
                // when one collider is a trigger and a rigidbody is involved.
                if (other.GetComponent<Collider2D>() is Collider2D c2) Send(self, "OnTriggerEnter2D", c2);
                if (other.GetComponent<Collider>() is Collider c3) Send(self, "OnTriggerEnter", c3);
            }
        }
        /// <summary>Input reports a click on the object's collider.</summary>
        public static void Click(GameObject go) { Send(go, "OnMouseDown"); }

        static void Send(GameObject go, string message, object arg = null) {
            if (go == null || !go.activeInHierarchy) return;
            foreach (var m in go.components.OfType<MonoBehaviour>().ToList()) Send(m, message, arg);
        }
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static void Send(MonoBehaviour m, string message, object arg = null, bool invoked = false) {
            var args = arg == null ? new object[0] : new[] { arg };
            var key = (m.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
            if (method == null) {
                if (invoked) Debug.LogError("Trying to Invoke method: " + m.GetType().Name + "." + message + " couldn't be called.");
                return;
            }
            try {
                var result = method.Invoke(m, args);
                if (result is IEnumerator e) StartCoroutine(m, e);
            } catch (TargetInvocationException ex) {
                errors.Add(ex.InnerException);
                Debug.LogError(ex.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }
        static void Advance(Coroutine c) {
            c.frame = Time.frameCount;
            c.waitFor = null;
            while (!c.done && c.stack.Count > 0) {
                bool more;
                try { more = c.stack.Peek().MoveNext(); } catch (Exception ex) { errors.Add(ex); Debug.LogError(ex); c.done = true; return; }
                if (!more) { c.stack.Pop(); continue; }
                var y = c.stack.Peek().Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                if (y is Coroutine other && !other.done) c.waitFor = other;
                return;
            }
            c.done = true;
        }

        internal static Component Add(GameObject go, Component c) {
            c.go = go;
            go.components.Add(c);
            if (c is MonoBehaviour m) {
                Serialize(m);
                if (!loading && go.InScene && go.activeInHierarchy) Wake(m);
            }
            return c;
        }
        // Unity's serializer gives a script's public lists, arrays and strings empty values, never null.
        static void Serialize(MonoBehaviour m) {
            foreach (var f in Fields(m.GetType()).Where(f => f.GetValue(m) == null)) {
                if (f.FieldType == typeof(string)) f.SetValue(m, "");
                else if (f.FieldType.IsArray) f.SetValue(m, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(m, Activator.CreateInstance(f.FieldType));
            }
        }
        static void Wake(MonoBehaviour m) {
            m.awoken = true;
            Send(m, "Awake");
            if (m.enabled && Live(m)) Send(m, "OnEnable");
        }
        internal static void Activate(GameObject go, bool on) {
            if (loading || !go.InScene) return;
            foreach (var m in go.components.OfType<MonoBehaviour>().ToList()) {
                if (on && !m.awoken) Wake(m);
                else if (m.enabled && m.awoken) Send(m, on ? "OnEnable" : "OnDisable");
                if (!on) foreach (var c in coroutines.Where(c => c.owner == m)) c.done = true;
            }
            foreach (var c in go.transform.children.ToList()) if (c.gameObject.self) Activate(c.gameObject, on);
        }
        static IEnumerable<Transform> Tree(Transform t) {
            yield return t;
            foreach (var c in t.children.ToList()) foreach (var d in Tree(c)) yield return d;
        }

        internal static void Destroy(Object obj, float t) {
            if (!ReferenceEquals(obj, null)) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        static void Kill(Object obj) {
            if (obj.destroyed) return;
            if (obj is GameObject go) {
                foreach (var t in Tree(go.transform).Reverse())
                    foreach (var c in t.gameObject.components.ToList()) Kill(c);
                foreach (var t in Tree(go.transform)) t.gameObject.destroyed = true;
                go.transform.SetParent(null, false);
                return;
            }
            if (obj is MonoBehaviour m && m.go.InScene && m.go.activeInHierarchy) {
                if (m.enabled) Send(m, "OnDisable");
                if (m.awoken) Send(m, "OnDestroy");
            }
            obj.destroyed = true;
            if (obj is Component comp && !(obj is Transform)) comp.go.components.Remove(comp);
        }

        // Instantiate: copies the whole hierarchy and its components' fields; references that pointed
        // inside the original point at the copies.
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object {
            var root = original is Component oc ? oc.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<GameObject>();
            GameObject Copy(GameObject src, Transform parent) {
                var dst = new GameObject(src == root ? src.name + "(Clone)" : src.name) { tag = src.tag, self = src.self };
                made.Add(dst);
                map[src] = dst; map[src.transform] = dst.transform;
                dst.transform.SetParent(parent, false);
                dst.transform.localPosition = src.transform.localPosition;
                dst.transform.localRotation = src.transform.localRotation;
                dst.transform.localScale = src.transform.localScale;
                foreach (var c in src.components.Where(c => !(c is Transform))) {
                    var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.go = dst;
                    dst.components.Add(copy);
                    map[c] = copy;
                }
                foreach (var child in src.transform.children.ToList()) Copy(child.gameObject, dst.transform);
                return dst;
            }
            bool was = loading;
            loading = true;
            var clone = Copy(root, null);
            clone.transform.position = position ?? root.transform.position;
            clone.transform.rotation = rotation ?? root.transform.rotation;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform))) {
                if (pair.Key is Behaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
                foreach (var f in Fields(pair.Key.GetType())) f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            }
            loading = was;
            if (!loading && clone.InScene)
                foreach (var m in made.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) Wake(m);
            return (T)map[original];
        }
        // The fields Unity keeps: a script's public and [SerializeField] fields, all of an engine component's.
        static IEnumerable<FieldInfo> Fields(Type type) {
            for (var t = type; t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType) {
                bool engine = t.Assembly == typeof(Host).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engine || f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute)) || f.IsDefined(typeof(SerializeField))) yield return f;
            }
        }
        static object Remap(object value, Dictionary<Object, Object> map) {
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (value is IList list && value.GetType().IsGenericType) {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            if (value is IDictionary dict) {
                var copy = (IDictionary)Activator.CreateInstance(value.GetType());
                foreach (DictionaryEntry e in dict) copy[e.Key] = Remap(e.Value, map);
                return copy;
            }
            if (value is Array array) {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            // Any other value is returned as is, so a field holding a plain serializable class
            // instance ends up shared by the original and the copy, as do such items inside copied
            // lists; Unity's Instantiate deep-copies those, giving each clone its own instance.
            return value;
        }
    }
}
