// Stand-in for the Unity engine, which these machines lack: only the members the scripts and the
// example call, and a plain frame loop (Engine.Step) in place of Unity's player. No rendering,
// physics or navigation mesh.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.scene.SelectMany(o => o.components).OfType<T>().ToArray();

        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform mParent;

        public Vector3 position { get; set; }

        public Transform parent
        {
            get => mParent;
            set
            {
                mParent?.children.Remove(this);
                mParent = value;
                mParent?.children.Add(this);
            }
        }

        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => (float)Math.Sqrt(sqrMagnitude);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public class Camera : Behaviour { }

    /// <summary>A box of the given size around its object; no physics, only trigger entries.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    /// <summary>Keeps each trigger set, so a caller can see the animation was started.</summary>
    public class Animator : Behaviour
    {
        public readonly HashSet<string> triggers = new HashSet<string>();
        /// <summary>
        /// Only records the trigger name, and the name is never consumed. Unity plays an animation
        /// and clears a trigger once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process's lifetime. Unity saves PlayerPrefs to disk
        /// between runs.
        /// </summary>
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>The stand-in's own frame loop, not a Unity API.</summary>
    public static class Engine
    {
        public const float deltaTime = 0.125f;
        internal static List<GameObject> scene = new List<GameObject>();
        private static readonly List<(IEnumerator routine, float wake)> routines = new List<(IEnumerator, float)>();
        private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static float time { get; private set; }

        /// <summary>One frame: Start for new scripts, agents walk, trigger entries, coroutines, Update.</summary>
        public static void Step()
        {
            time += deltaTime;
            Each(Object.FindObjectsOfType<MonoBehaviour>().Where(s => !s.started), script =>
            {
                script.started = true;
                Call(script, "Start");
            });
            Each(Object.FindObjectsOfType<AI.NavMeshAgent>(), agent => agent.Walk(deltaTime));
            var colliders = Object.FindObjectsOfType<Collider>();
            // Any two overlapping boxes fire OnTriggerEnter on the scripts of both objects. Unity
            // needs a trigger collider and a Rigidbody.
            Each(colliders.SelectMany(a => colliders.Where(b => b != a), (a, b) => (a, b)), Touch);
            // Waiting coroutines resume here, before Update. Unity resumes a WaitForSeconds
            // routine after all Update calls of the frame.
            Each(routines.Where(r => r.wake <= time), r =>
            {
                routines.Remove(r);
                Resume(r.routine);
            });
            Each(Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.started), script => Call(script, "Update"));
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
        }

        internal static void EndScene()
        {
            scene = new List<GameObject>();
            routines.Clear();
        }

        // A scene loaded by one of the calls ends the calls to the old scene's objects.
        private static void Each<T>(IEnumerable<T> items, Action<T> call)
        {
            var current = scene;
            foreach (var item in items.ToList())
                if (scene == current) call(item);
        }

        private static void Touch((Collider a, Collider b) pair)
        {
            Vector3 distance = pair.a.transform.position - pair.b.transform.position;
            Vector3 reach = (pair.a.size + pair.b.size) * 0.5f;
            if (Math.Abs(distance.x) >= reach.x || Math.Abs(distance.y) >= reach.y || Math.Abs(distance.z) >= reach.z)
                touching.Remove(pair);
            else if (touching.Add(pair))
                foreach (var script in pair.a.gameObject.components.OfType<MonoBehaviour>())
                    Call(script, "OnTriggerEnter", pair.b);
        }

        private static void Call(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, args);
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination at a fixed speed while enabled; no mesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        private const float speed = 3.5f;
        private Vector3 mDestination;

        public bool pathPending => false;
        public bool hasPath { get; private set; }
        /// <summary>
        /// The stopping distance is stored but never read by Walk, which always goes to the exact
        /// destination. A Unity agent halts that far short.
        /// </summary>
        public float stoppingDistance { get; set; }
        public Vector3 velocity { get; private set; }
        public float remainingDistance => hasPath ? (mDestination - transform.position).magnitude : 0f;

        public Vector3 destination
        {
            get => mDestination;
            set
            {
                mDestination = value;
                hasPath = true;
            }
        }

        internal void Walk(float deltaTime)
        {
            velocity = default;
            if (!enabled || !hasPath) return;
            var way = mDestination - transform.position;
            hasPath = way.magnitude > speed * deltaTime;
            if (!hasPath)
            {
                transform.position = mDestination;
                return;
            }
            velocity = way * (speed / way.magnitude);
            transform.position += velocity * deltaTime;
        }
    }
}

namespace UnityEngine.UI
{
    public class Dropdown : Behaviour
    {
        public int value { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host's part, not a Unity API: builds the named scene's objects.</summary>
        public static Action<string> sceneBuilder;

        public static string loadedScene { get; private set; }

        public static void LoadScene(string sceneName)
        {
            // The old scene ends and the new one is built at once, inside this call. Unity
            // finishes a LoadScene only in the next frame.
            Engine.EndScene();
            loadedScene = sceneName;
            sceneBuilder?.Invoke(sceneName);
        }
    }
}
