// A stand-in for the Unity engine: only what MorseChat's scripts call, and Engine, its own small frame loop for the start
// and the tests. Not Unity's code: written from how the scripts call it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed;

        public static T FindObjectOfType<T>() where T : Object
        {
            // Objects that are inactive are searched too, unlike Unity, whose FindObjectOfType
            // skips them.
            return Engine.Objects.Select(gameObject => gameObject.GetComponent<T>()).FirstOrDefault(found => found != null);
        }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once, unlike Unity, which delays it until after the current
            // frame's Update loop.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                gameObject.GetComponents<Component>().ToList().ForEach(Destroy);
                Engine.Objects.Remove(gameObject);
            }
        }

        public static bool operator ==(Object a, Object b)
        {
            return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponents<T>().Concat(transform.children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();
        }

        public T GetComponentInParent<T>() where T : class
        {
            return GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake is not called here, unlike Unity, which calls it when a component is added at
            // runtime; in this stub Awake only comes from Engine.Begin.
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: unlike Unity, no OnEnable or OnDisable is sent, and Engine
            // still sends Update to behaviours on inactive objects.
            activeSelf = value;
        }
    }

    public class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static bool down;
        internal static bool up;

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can ever read as pressed in this stub; Unity also reports the other
            // buttons.
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    // Kept in a file in the working directory, so that a save outlives the run.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.json";
        static readonly Dictionary<string, string> prefs = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
            File.WriteAllText(path, JsonSerializer.Serialize(prefs));
        }

        public static string GetString(string key)
        {
            return prefs.GetValueOrDefault(key, "");
        }

        public static bool HasKey(string key)
        {
            return prefs.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            prefs.Remove(key);
            File.WriteAllText(path, JsonSerializer.Serialize(prefs));
        }
    }

    // The engine's frame loop: not a Unity API. Messages go to every MonoBehaviour in the scene, in the order they were
    // created, as private methods reached by reflection.
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        // Destroys the objects of the scene before, as loading a scene does.
        public static void Clear()
        {
            Objects.ToList().ForEach(Object.Destroy);
        }

        // Awake for every behaviour, then Start for every one, before the first frame.
        public static void Begin()
        {
            Send("Awake");
            Send("Start");
        }

        // One frame: time moves on, and the mouse button's down or up holds for this frame alone.
        public static void Frame(float seconds, bool down, bool up)
        {
            Time.time += seconds;
            Input.down = down;
            Input.up = up;
            Send("Update");
            Input.down = Input.up = false;
        }

        public static void Quit()
        {
            Send("OnApplicationQuit");
        }

        static void Send(string message)
        {
            behaviours.RemoveAll(behaviour => behaviour == null);
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour != null)
                {
                    behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
                }
            }
        }
    }
}
