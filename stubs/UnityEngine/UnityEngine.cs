// Stand-in for the Unity engine: only the members that the game's scripts and the example's start
// use. Nothing is rendered; Engine.RunFrame does the engine's part of one frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { W, A, S, D, E, Escape }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float width, height;
    }

    public class Sprite
    {
        public string name;
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Passing null throws here, while Unity detaches the object. The old parent also keeps
        /// this transform among its children, unlike Unity.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }
    }

    public class RectTransform : Component
    {
        /// <summary>
        /// Settable here, while Unity's RectTransform.rect is read-only.
        /// </summary>
        public Rect rect;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class GameObject
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();

        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        internal bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public static GameObject Find(string name) =>
            all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => GetComponents<T>().FirstOrDefault();

        internal IEnumerable<T> GetComponents<T>() where T : Component => components.OfType<T>();

        public T[] GetComponentsInChildren<T>() where T : Component =>
            GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        public void SetActive(bool value) => activeSelf = value;
    }

    public static class Engine
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static void Reset() => GameObject.all.Clear();

        /// <summary>
        /// Runs one frame with the given keys down: every script of an active object gets Start
        /// once before its first Update, then Update.
        /// </summary>
        public static void RunFrame(params KeyCode[] keys)
        {
            keysDown.Clear();
            keysDown.UnionWith(keys);
            foreach (var script in Scripts().Where(s => !s.started).ToList())
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Scripts())
            {
                Call(script, "Update");
            }
            keysDown.Clear();
        }

        private static List<MonoBehaviour> Scripts() =>
            GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        private static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, null);
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);

        public static void LogError(object message) => System.Console.Error.WriteLine(message);
    }

    public class Display
    {
        public static Display[] displays = { new Display() };

        /// <summary>
        /// Every display starts inactive here, including the first, while in Unity the main display
        /// is always active.
        /// </summary>
        public bool active { get; private set; }

        public void Activate() => active = true;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class GridLayoutGroup : Component
    {
        public Vector2 cellSize;
    }
}
