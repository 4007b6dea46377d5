// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): only the members the game's scripts call, doing the real work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        internal string objName = "";
        internal bool destroyed;
        public string name {
            get { return this is Component c && c.go != null ? c.go.objName : objName; }
            set { if (this is Component c && c.go != null) c.go.objName = value; else objName = value; }
        }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Gives only the name, unlike Unity, whose ToString adds the type in parentheses, so logs
        /// and string joins here show the bare name.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return Host.Clone(original, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            return Host.Clone(original, position, rotation);
        }
        public static void Destroy(Object obj, float t = 0) { Host.Destroy(obj, t); }
        /// <summary>
        /// Marks the root of the object's hierarchy as kept even when called on a child. Unity
        /// keeps only root objects and warns for a child, so here calling this on a nested object
        /// still keeps its whole tree.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
            var go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }
    }

    public class Component : Object {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public bool CompareTag(string t) { return go.tag == t; }
    }

    public class Behaviour : Component {
        bool on = true;
        public bool enabled {
            get { return on; }
            set {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour m && go != null && go.InScene && go.activeInHierarchy)
                    Host.Send(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;
        public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Call(this, methodName, Time.time + time)); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) {
            foreach (var c in Host.coroutines.Where(c => c.stack.Contains(routine))) c.done = true;
        }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, keep, prefab;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject(string name) {
            objName = name;
            transform = new Transform { go = this };
            components.Add(transform);
            Host.objects.Add(this);
        }
        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy {
            get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        internal bool InScene { get { return !destroyed && !transform.root.gameObject.prefab; } }
        public void SetActive(bool value) {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            if (was != activeInHierarchy) Host.Activate(this, !was);
        }
        public bool CompareTag(string t) { return tag == t; }
        public T GetComponent<T>() {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public T AddComponent<T>() where T : Component, new() { return (T)Host.Add(this, new T()); }

        public static GameObject Find(string name) {
            var path = name.Trim('/').Split('/');
            foreach (var go in Host.Scene().Where(g => g.transform.parent == null && g.name == path[0])) {
                var t = path.Length == 1 ? go.transform : go.transform.Find(string.Join("/", path.Skip(1)));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            if (path.Length > 1) return null;
            return Host.Scene().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Host.Scene().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Transform : Component, IEnumerable {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        internal Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return up; } set { SetParent(value); } }
        public Transform root { get { return up == null ? this : up.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
        public Transform Find(string n) {
            var t = this;
            foreach (var part in n.Split('/')) {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays) {
            var pos = position;
            var rot = rotation;
            bool was = gameObject.activeInHierarchy;
            if (up != null) up.children.Remove(this);
            up = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
            if (was != gameObject.activeInHierarchy) Host.Activate(gameObject, !was);
        }

        public Vector3 position {
            // World position is the parent's position plus localPosition, ignoring the parent's
            // rotation and scale, unlike Unity, which transforms localPosition by both. With a
            // parent at (1,0,0) rotated 90° about z and a localPosition of (1,0,0), this gives
            // (2,0,0) where Unity gives (1,1,0).
            get { return up == null ? localPosition : up.position + localPosition; }
            set { localPosition = up == null ? value : value - up.position; }
        }
        public Quaternion rotation {
            get { return up == null ? localRotation : up.rotation * localRotation; }
            set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public void Translate(Vector3 v) { position += rotation * v; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 e) { localRotation = localRotation * Quaternion.Euler(e); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
    }
}
