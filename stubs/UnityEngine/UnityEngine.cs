// Stand-in for the Unity engine: only the members that the scripts in src/ call, written from those
// calls. Engine.cs holds the host's side, which runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != null; type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        /// <summary>
        /// Copies a prefab (or a scene object) into the scene; references to the original's own object
        /// and components point at the copy's.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy is shallow, so any reference a component holds other than the original's
            // object and components, such as the Animator's parameters, is shared with the
            // original. The rotation argument is ignored here, whereas Unity sets the copy's
            // rotation to it.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            var map = new Dictionary<object, object> { [original] = copy };
            copy.components.Clear();
            foreach (var c in original.components)
            {
                var d = (Component)c.MemberwiseClone();
                d.gameObject = copy;
                map[c] = d;
                copy.components.Add(d);
            }
            foreach (var d in copy.components)
                foreach (var f in Fields(d.GetType()))
                    if (f.GetValue(d) is object v && map.TryGetValue(v, out var to))
                        f.SetValue(d, to);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>The object leaves the scene at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public string tag;

        /// <summary>Host: a prefab is kept outside the scene.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            Add<Transform>();
            if (!prefab) Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Host: adds a component with its serialized fields set by name, as a scene file does.</summary>
        public T Add<T>(params (string name, object value)[] fields) where T : Component, new()
        {
            var c = new T { gameObject = this };
            foreach (var (name, value) in fields)
                Fields(typeof(T)).First(f => f.Name == name).SetValue(c, value);
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Any tag string is accepted and gives null when no object has it. Unity throws for a tag
        /// that is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class RectTransform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    /// <summary>A circle at its transform's position.</summary>
    public class Collider2D : Component
    {
        public float radius;
        public bool isTrigger;
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, object> parameters = new();
        /// <summary>
        /// A name not set before is simply added here. Unity warns and sets nothing for a parameter
        /// the controller lacks.
        /// </summary>
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    public class AudioSource : Component
    {
        public int plays;
        public void Play() => plays++;
    }

    public class SerializeField : Attribute { }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            Vector3 from = current, to = target;
            float distance = Vector3.Distance(from, to);
            return distance <= maxDistanceDelta ? target : from + (to - from) * (maxDistanceDelta / distance);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at 0.1, so every frame is a tenth of a second. In Unity it varies from frame to
        /// frame.
        /// </summary>
        public static float deltaTime => 0.1f;
    }

    public enum KeyCode { Mouse0 }

    public static class Input
    {
        internal static float horizontal, vertical;
        internal static KeyCode[] down;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static float GetAxis(string axisName) => axisName switch
        {
            "Horizontal" => horizontal,
            "Vertical" => vertical,
            _ => throw new ArgumentException("no axis " + axisName)
        };
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
            Engine.All<Collider2D>().Where(c => Vector3.Distance(c.transform.position, point) <= radius + c.radius).ToArray();
    }

    /// <summary>Draws nothing: nothing here renders.</summary>
    public static class Gizmos
    {
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public static class Application
    {
        /// <summary>Host: whether quitting was asked.</summary>
        public static bool quitAsked;
        public static void Quit() => quitAsked = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Host: builds a scene's objects, by the scene's name.</summary>
        public static readonly Dictionary<string, Action> builders = new();
        public static string active { get; private set; }
        static string asked;

        public static void LoadScene(string sceneName) => asked = sceneName;

        internal static void LoadAsked()
        {
            if (asked == null) return;
            Engine.objects.Clear();
            (active, asked) = (asked, null);
            builders[active]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        RectTransform rect;
        /// <summary>
        /// The Image gets a RectTransform of its own, apart from the object's Transform. In Unity
        /// it is the object's transform itself.
        /// </summary>
        public RectTransform rectTransform => rect ??= new RectTransform();
    }
}

namespace UnityEngine.Animations
{
    class Placeholder { }
}
