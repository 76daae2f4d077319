// Stand-in for the Unity engine: the host's side, which is not a Unity member. The host builds the
// scenes' objects, sets each frame's input and runs the frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The active scene's objects.</summary>
        public static readonly List<GameObject> objects = new();
        internal static readonly HashSet<Object> destroyed = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        public static IEnumerable<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

        /// <summary>
        /// Runs one frame with the axes held as given and the keys that went down in it.
        /// </summary>
        public static void Frame(float horizontal = 0, float vertical = 0, params KeyCode[] down)
        {
            (Input.horizontal, Input.vertical, Input.down) = (horizontal, vertical, down);
            Time.time += Time.deltaTime;
            var behaviours = All<MonoBehaviour>();
            var fresh = behaviours.Where(b => !b.started).ToList();
            foreach (var b in fresh) Send(b, "Awake");
            foreach (var b in fresh)
            {
                Send(b, "Start");
                b.started = true;
            }
            foreach (var b in behaviours) Send(b, "FixedUpdate");
            foreach (var b in behaviours) Send(b, "Update");

            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in All<Collider2D>())
                foreach (var other in Physics2D.OverlapCircleAll(a.transform.position, a.radius))
                    if (other != a && (a.isTrigger || other.isTrigger) && now.Add((a, other)) && !touching.Contains((a, other)))
                        foreach (var b in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                            Send(b, "OnTriggerEnter2D", other);
            touching = now;

            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            SceneManager.LoadAsked();
        }

        /// <summary>Calls a message by name, private ones too, if the script has it.</summary>
        static void Send(MonoBehaviour b, string message, params object[] args) =>
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}
