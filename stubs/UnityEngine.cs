// Stand-in for the Unity engine, which these machines lack: a plain host that lets the game's scripts
// run. It holds only the members that the scripts, the example host and the tests call, with no physics
// and no rendering. Engine is the host's side: the player loop, the contacts and the scene's objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class Transform
    {
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;
        // Angles in degrees, read back within 0 to 360 as Unity gives them.
        public void Rotate(Vector3 angles) => eulerAngles = new Vector3(
            Wrap(eulerAngles.x + angles.x), Wrap(eulerAngles.y + angles.y), Wrap(eulerAngles.z + angles.z));
        static float Wrap(float degrees) => (degrees % 360 + 360) % 360;
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }
        public readonly GameObject parent;
        public readonly List<GameObject> children = new List<GameObject>();
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        // A new object is a root of the loaded scene unless it is given a parent.
        public GameObject(string name, GameObject parent = null, bool active = true)
        {
            this.name = name;
            this.parent = parent;
            activeSelf = active;
            (parent == null ? SceneManager.roots : parent.children).Add(this);
        }
        // False for a prefab and for what is destroyed: neither is in the scene.
        public bool activeInHierarchy => activeSelf && (parent?.activeInHierarchy ?? SceneManager.roots.Contains(this));
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        // Takes the object out of the scene, as a prefab is: only its copies get Start and Update.
        public GameObject AsPrefab()
        {
            SceneManager.roots.Remove(this);
            return this;
        }
        // The first active object of the scene with this name, or null.
        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Rigidbody2D : Component
    {
        public float rotation;
    }

    public class Collider2D : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Coroutine { owner = this, routine = routine });

        // Copies the prefab with its children and components; a field that points inside the prefab
        // points at the copy's own part.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<object, object>();
            var copy = Copy(original, null, copies);
            copy.name += "(Clone)";
            foreach (var component in copies.Values.OfType<Component>())
                for (var type = component.GetType(); type != typeof(object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is object value && copies.TryGetValue(value, out var own))
                            field.SetValue(component, own);
            return copy;
        }

        static GameObject Copy(GameObject original, GameObject parent, Dictionary<object, object> copies)
        {
            var copy = new GameObject(original.name, parent, original.activeSelf) { tag = original.tag };
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (var component in original.components)
            {
                var own = component.Clone();
                copies[component] = own;
                copy.components.Add(own);
            }
            foreach (var child in original.children)
                Copy(child, copy, copies);
            return copy;
        }

        // The object goes, with its children, at the end of the frame.
        public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public enum TouchPhase { Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        // The touches of this frame: the host adds them, and the frame's end clears them.
        public static readonly List<Touch> touches = new List<Touch>();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Screen
    {
        public static int width = 1080;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    // Kept in memory for the run; it lasts across scene loads.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public static float GetFloat(string key) => floats.TryGetValue(key, out var value) ? value : 0;
        public static void SetFloat(string key, float value) => floats[key] = value;
        public static void DeleteAll() => floats.Clear();
    }

    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int frame;
            public float until;
        }

        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static int frame;

        // Every object of the scene that is active in the hierarchy, in the hierarchy's order.
        public static IEnumerable<GameObject> Active() => Walk(SceneManager.roots.ToList());
        public static IEnumerable<GameObject> Walk(IEnumerable<GameObject> objects) =>
            objects.Where(o => o.activeSelf).SelectMany(o => new[] { o }.Concat(Walk(o.children)));

        // One frame of Unity's player loop: Start, Update, the coroutines, then what was destroyed goes.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            frame++;
            var behaviours = Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy))
                Call(behaviour, "Update");
            foreach (var coroutine in coroutines.ToList())
                if (!coroutine.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(coroutine);
                else if (coroutine.frame < frame && Time.time >= coroutine.until)
                    Resume(coroutine);
            foreach (var obj in destroyed)
                (obj.parent == null ? SceneManager.roots : obj.parent.children).Remove(obj);
            destroyed.Clear();
            Input.touches.Clear();
        }

        // Runs the coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.
        internal static void Resume(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (!coroutine.routine.MoveNext())
                return;
            coroutine.frame = frame;
            coroutine.until = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            coroutines.Add(coroutine);
        }

        // Two colliders touch: the behaviours on each side get OnTriggerEnter2D with the other's collider.
        public static void Contact(GameObject a, GameObject b)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
            if (colliderA == null || colliderB == null || !a.activeInHierarchy || !b.activeInHierarchy)
                return;
            foreach (var (obj, other) in new[] { (a, colliderB), (b, colliderA) })
                foreach (var behaviour in obj.components.OfType<MonoBehaviour>().ToList())
                    Call(behaviour, "OnTriggerEnter2D", other);
        }

        // Unity calls these methods by name, private or not.
        static void Call(MonoBehaviour behaviour, string method, params object[] args) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The stand-in of Unity's build settings: each scene's name and what builds it, set by the host.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> roots = new List<GameObject>();
        public static string loaded;

        // Every object of the scene goes and the named scene is built in its place.
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build))
                throw new ArgumentException($"scene '{name}' is not in the build settings");
            roots.Clear();
            loaded = name;
            build();
        }
    }
}

namespace UnityEngine.UI
{
    // A button's On Click list, filled by the scene as the inspector would.
    public class Button : Component
    {
        public Action onClick;
    }
}
