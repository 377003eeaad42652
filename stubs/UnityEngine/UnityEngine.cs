// Stands in for the Unity engine: only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unity overloads == so that a destroyed object compares equal to null. Here == stays
    /// reference equality, so after Destroy a reference stays non-null and only the internal
    /// destroyed flag marks it.
    /// </summary>
    public class Object
    {
        private string _name = "";
        internal bool destroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return _name; }
        internal virtual void SetName(string value) { _name = value; }

        // Immediate here (Unity defers Destroy to the end of the frame).
        public static void Destroy(Object obj)
        {
            DestroyImmediate(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            GameObject go = obj as GameObject;
            Component c = obj as Component;
            if (go != null)
            {
                go.transform.SetParentRaw(null);
                go.DestroyTree();
            }
            else if (c != null)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
                if (c.gameObject != null) c.gameObject.components.Remove(c);
                if (Camera.main == c) Camera.main = null;
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        // GameObjects and components are deep-copied with their children; other objects shallow.
        public static Object Instantiate(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            Component comp = original as Component;
            GameObject go = comp != null ? comp.gameObject : original as GameObject;
            if (go == null)
            {
                Object o = (Object)original.MemberwiseClone();
                o.name = original.name + "(Clone)";
                return o;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> copies = new List<Component>();
            GameObject copy = CloneTree(go, map, copies);
            foreach (Component c in copies) CopyFields(c, (Component)map[c], map);
            copy.transform.localPos = go.transform.position;
            copy.name = go.name + "(Clone)";
            return comp != null ? map[comp] : copy;
        }

        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> copies)
        {
            GameObject dst = new GameObject(src.name);
            dst.active = src.active;
            map[src] = dst;
            if (src.transform is RectTransform) dst.ReplaceTransform(new RectTransform());
            foreach (Component c in src.components)
            {
                Component n = c is Transform ? dst.transform : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) dst.Attach(n);
                map[c] = n;
                copies.Add(c);
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map, copies);
                cc.transform.SetParentRaw(dst.transform);
            }
            return dst;
        }

        // Copies the fields declared below Component, remapping references inside the copied tree.
        private static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                // Every instance field is copied, private and unserialized ones too. Unity's
                // Instantiate copies only serialized fields and leaves the rest at their initial
                // values.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(Transform) && (f.Name == "parentT" || f.Name == "children")) continue;
                    object v = f.GetValue(src);
                    Object uo = v as Object;
                    Object mapped;
                    if (uo != null && map.TryGetValue(uo, out mapped)) v = mapped;
                    else if (v is Events.UnityEvent) v = ((Events.UnityEvent)v).Clone();
                    f.SetValue(dst, v);
                }
            }
        }

        // Live objects in active hierarchies, in creation order.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in GameObject.all)
            {
                if (!go.activeInHierarchy) continue;
                T g = go as T;
                if (g != null) found.Add(g);
                foreach (Component c in go.components)
                {
                    T tc = c as T;
                    if (tc != null) found.Add(tc);
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go == null ? null : go.transform; } }

        internal override string GetName() { return go != null ? go.name : base.GetName(); }
        internal override void SetName(string value) { if (go != null) go.name = value; else base.SetName(value); }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }
    public class Renderer : Component { }
    public sealed class CanvasRenderer : Component { }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }

    public sealed class BoxCollider : Collider { }
    public sealed class Canvas : Behaviour { }

    public sealed class SpriteRenderer : Renderer
    {
        private Color _color = Color.white;
        public Sprite sprite { get; set; }
        public Color color { get { return _color; } set { _color = value; } }
        public int sortingOrder { get; set; }
    }

    /// <summary>
    /// Unity's Camera.main is the first enabled camera tagged MainCamera; here any Camera can
    /// become main, whatever its tag or state.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        // The first Camera added to a GameObject.
        public static Camera main { get; internal set; }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            all.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// This only flips the flag. Unity also calls OnEnable or OnDisable on the scripts
        /// affected, which never happens here.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component
        {
            Type t = typeof(T);
            if (typeof(Transform).IsAssignableFrom(t))
            {
                if (t == typeof(RectTransform) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
                return transform as T;
            }
            // Graphic and Canvas require a RectTransform; Graphic also a CanvasRenderer.
            bool graphic = typeof(UI.Graphic).IsAssignableFrom(t);
            if ((graphic || t == typeof(Canvas)) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
            if (graphic && GetComponent<CanvasRenderer>() == null) Attach(new CanvasRenderer());
            T c = (T)Activator.CreateInstance(t, true);
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is Camera && Camera.main == null) Camera.main = (Camera)c;
        }

        // Swaps in a RectTransform that keeps position, parent and children.
        internal void ReplaceTransform(Transform rt)
        {
            Transform old = transform;
            rt.go = this;
            rt.localPos = old.localPos;
            rt.parentT = old.parentT;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            rt.children.AddRange(old.children);
            foreach (Transform ch in rt.children) ch.parentT = rt;
            old.children.Clear();
            old.parentT = null;
            old.destroyed = true;
            components[0] = rt;
        }

        internal void DestroyTree()
        {
            destroyed = true;
            all.Remove(this);
            foreach (Component c in components)
            {
                c.destroyed = true;
                if (Camera.main == c) Camera.main = null;
            }
            foreach (Transform ch in transform.children) ch.gameObject.DestroyTree();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        // Depth-first from this object, skipping inactive objects.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            if (activeInHierarchy) Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found)
        {
            foreach (Component c in components)
                if (c is T) found.Add((T)(object)c);
            foreach (Transform ch in transform.children)
                if (ch.gameObject.active) ch.gameObject.Collect(found);
        }
    }

    /// <summary>
    /// A Transform holds only a position. Parent rotation and scale, which Unity applies to
    /// children, do not exist here.
    /// </summary>
    public class Transform : Component
    {
        internal Vector3 localPos;
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        // World position = parent's world position + localPos.
        public Vector3 position
        {
            get { return parentT == null ? localPos : Vector3.Add(parentT.position, localPos, 1); }
            set { localPos = parentT == null ? value : Vector3.Add(value, parentT.position, -1); }
        }


        // Keeps the world position, like Unity's default.
        public void SetParent(Transform parent)
        {
            for (Transform p = parent; p != null; p = p.parentT)
                if (p == this) { Debug.LogError("Cannot make a transform a child of itself."); return; }
            Vector3 world = position;
            SetParentRaw(parent);
            position = world;
        }

        internal void SetParentRaw(Transform parent)
        {
            if (parentT != null) parentT.children.Remove(this);
            parentT = parent;
            if (parent != null) parent.children.Add(this);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        /// <summary>
        /// Unity's rect starts at minus pivot times size, for example (-50, -25) for a 100 by 50
        /// rect with a centred pivot; here it always starts at (0, 0).
        /// </summary>
        public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public void Set(float newX, float newY) { x = newX; y = newY; }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }

        // Approximate, as in Unity: distance below 1e-5.
        public static bool operator ==(Vector2 lhs, Vector2 rhs)
        {
            float dx = lhs.x - rhs.x, dy = lhs.y - rhs.y;
            return dx * dx + dy * dy < 1e-10f;
        }

        public static bool operator !=(Vector2 lhs, Vector2 rhs) { return !(lhs == rhs); }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        public override bool Equals(object other)
        {
            if (!(other is Vector2)) return false;
            Vector2 o = (Vector2)other;
            return x.Equals(o.x) && y.Equals(o.y);
        }

        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }

        internal static Vector3 Add(Vector3 a, Vector3 b, float sign)
        {
            return new Vector3(a.x + sign * b.x, a.y + sign * b.y, a.z + sign * b.z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Rect
    {
        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }

        public Rect(float x, float y, float width, float height) : this()
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public Vector2 position
        {
            get { return new Vector2(x, y); }
            set { x = value.x; y = value.y; }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color clear { get { return new Color(0, 0, 0, 0); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // For the host: makes an asset loadable under path.
        public static void Register(string path, Object asset) { assets[path] = asset; }

        /// <summary>
        /// Only assets passed to Register are found and anything else gives null, whereas Unity
        /// loads from the Resources folders of the build.
        /// </summary>
        public static Object Load(string path)
        {
            Object o;
            return assets.TryGetValue(path, out o) ? o : null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
        public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Out.WriteLine("Error: " + message); }
    }

    /// <summary>
    /// Unity supplies a per-platform folder itself; here the value changes only when the host sets
    /// it.
    /// </summary>
    public static class Application
    {
        // Set by the host.
        public static string persistentDataPath { get; set; } = "";
    }
}
