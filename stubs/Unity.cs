// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Events): only what the
// project and its example call. The host (the example) calls Start and OnDestroy as the engine
// would; every object here is a UI object, with a RectTransform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;
        private bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || b is null ? ((a ?? b) is null || (a ?? b).destroyed) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        // Copies the object and its components; a field that pointed at a part of the original
        // points at the same part of the copy.
        public static GameObject Instantiate(GameObject original)
        {
            var copy = (GameObject)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            foreach (var component in copy.components)
            {
                component.gameObject = copy;
                for (var type = component.GetType(); type != null; type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var index = original.components.IndexOf(field.GetValue(component) as Component);
                        if (index >= 0)
                        {
                            field.SetValue(component, copy.components[index]);
                        }
                    }
                }
            }
            GameObject.scene.Add(copy);
            return copy;
        }

        /// <summary>
        /// Marks the object at once and keeps it in the scene list, where Unity destroys it after
        /// the current Update loop.
        /// </summary>
        public static void Destroy(Object target)
        {
            target.destroyed = true;
            (target as GameObject)?.components.ForEach(c => c.destroyed = true);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
            scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform => GetComponent<Transform>();

        public static GameObject Find(string name) => scene.LastOrDefault(g => g != null && g.activeSelf && g.name == name);
        /// <summary>
        /// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Calls no Awake or OnEnable, unlike Unity, which runs them on a script added to an active
        /// object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        /// <summary>
        /// Plain fields with no parent or children, so position is world and local at once; Unity's
        /// are properties over the hierarchy.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    }

    public struct Rect
    {
        public float width, height;

        public Rect(float x, float y, float width, float height) => (this.width, this.height) = (width, height);
    }

    public class Sprite : Object
    {
        /// <summary>
        /// Settable here; Unity's Sprite.rect is read-only.
        /// </summary>
        public Rect rect;
    }

    // A fixed device size.
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        public static string persistentDataPath => Path.Combine(Path.GetTempPath(), "level-screen");
    }

    // In memory only: nothing is kept past the process.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteKey(string key) => ints.Remove(key);
    }

    public class WaitForSeconds
    {
        /// <summary>
        /// The seconds are ignored; Unity suspends a coroutine that long.
        /// </summary>
        public WaitForSeconds(float seconds) { }
    }

    public class WaitForEndOfFrame { }

    public enum TextureFormat
    {
        RGB24
    }

    // The renderer's part: every frame read is blank.
    public class Texture2D : Object
    {
        private readonly int width, height;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain) => (this.width, this.height) = (width, height);
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public void Apply() { }
        /// <summary>
        /// Raw width × height × 3 bytes, not JPEG data as Unity's encoder returns.
        /// </summary>
        public byte[] EncodeToJPG() => new byte[width * height * 3];
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() => listeners.ToList().ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Image : Component
    {
        public Sprite sprite;

        public void SetNativeSize() => ((RectTransform)transform).sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
    }
}
