// Stand-in for the Unity engine (UnityEngine), the host that loads the garage script and can't run
// here. It holds only the members that the script, its example and its tests call, with the engine
// behaviour that they rely on: a live scene of objects, tags, Instantiate, Destroy and PlayerPrefs.
// As in the engine, Destroy takes effect only at the end of the frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static readonly List<GameObject> destroyed = new List<GameObject>();

        public string name { get; set; }

        public static implicit operator bool(Object o) => o is not null;

        /// <summary>
        /// Clones the object with its children, components and tags as a new active root.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = original.Clone(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>
        /// Takes a game object and its children out of the scene at the end of the frame. Until
        /// then it can still be found. Null is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                destroyed.Add(gameObject);
            }
        }

        /// <summary>
        /// Takes a game object and its children out of the scene at once. Null is ignored.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            (obj as GameObject)?.Remove();
        }

        /// <summary>
        /// The engine's step after each frame: removes what Destroy was given during it.
        /// </summary>
        public static void EndFrame()
        {
            destroyed.ForEach(DestroyImmediate);
            destroyed.Clear();
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>
        /// Live objects and components whose game objects are active in the hierarchy.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.Live().SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the named method, private ones too, on each behaviour of this object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(behaviour, null);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Live().Where(g => g.tag == tag).ToArray();

        internal static IEnumerable<GameObject> Live() => scene.Where(g => g.activeInHierarchy);

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, active = parent == null || active };
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            foreach (var component in components.Skip(1))
            {
                var componentCopy = component.Copy();
                componentCopy.gameObject = copy;
                copy.components.Add(componentCopy);
            }
            for (var i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.Clone(copy.transform);
            }
            return copy;
        }

        internal void Remove()
        {
            scene.Remove(this);
            for (var i = transform.childCount - 1; i >= 0; i--)
            {
                transform.GetChild(i).gameObject.Remove();
            }
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public int childCount => children.Count;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Writes to the engine's log, standard error here, not to the screen.
        /// </summary>
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class Material : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public struct Vector3
    {
    }

    public struct Quaternion
    {
    }

    /// <summary>
    /// Saved int and float values. Save writes them to PlayerPrefs.txt in the working folder, and
    /// the first use reads that file back, so a later run starts where the last one stopped.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values => values ??= Load();

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0) =>
            Values.TryGetValue(key, out var value) && value is float number ? number : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void SetFloat(string key, float value) => Values[key] = value;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteAll() => Values.Clear();

        public static void Save() => File.WriteAllLines(FileName, Values.Select(pair =>
            pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));

        static Dictionary<string, object> Load()
        {
            var loaded = new Dictionary<string, object>();
            if (File.Exists(FileName))
            {
                foreach (var fields in File.ReadAllLines(FileName).Select(line => line.Split('\t')))
                {
                    loaded[fields[0]] = fields[1] == "int"
                        ? (object)int.Parse(fields[2], CultureInfo.InvariantCulture)
                        : float.Parse(fields[2], CultureInfo.InvariantCulture);
                }
            }
            return loaded;
        }
    }
}
