// Stand-in for the Unity engine, which can't run here: only the members that the scripts, the
// example and the tests call, with the engine behaviour that the scripts rely on. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the original with its components and children, at the scene's root.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = Copy(original);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject Copy(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            foreach (var component in original.components.Skip(1))
                copy.components.Add(component.CopyTo(copy));
            foreach (var child in original.transform.children)
                Copy(child.gameObject).transform.SetParent(copy.transform);
            return copy;
        }

        /// <summary>Takes effect at the end of the frame, as in the engine.</summary>
        public static void Destroy(GameObject obj) { Player.destroyed.Add(obj); }

        public static T FindObjectOfType<T>() { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>()
        {
            return SceneManager.Objects().SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            SceneManager.roots.Add(transform);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake and OnEnable on a component added to an active object; this stub
            // calls neither, and Player.Frame calls only Start and Update.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>Searches this object, then its children depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            // The stub searches inactive children as well; Unity's GetComponentInChildren without
            // includeInactive skips inactive objects.
            var found = GetComponent<T>();
            foreach (var child in transform.children)
                if (found == null)
                    found = child.GetComponentInChildren<T>();
            return found;
        }

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position, localPosition, localScale = new Vector3(1, 1, 1);
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        internal List<Transform> siblings { get { return parent == null ? SceneManager.roots : parent.children; } }

        public void SetParent(Transform newParent)
        {
            // The stub only moves the transform between sibling lists; position, localPosition and
            // localScale are separate fields that never update each other, unlike Unity.
            siblings.Remove(this);
            parent = newParent;
            siblings.Add(this);
        }

        public void SetSiblingIndex(int index)
        {
            siblings.Remove(this);
            siblings.Insert(index, this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method of this script after time seconds, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Player.invokes.Add(new Player.Invoke { target = this, method = methodName,
                due = Player.now + Player.Ms(time), rate = Player.Ms(repeatRate) });
        }
    }

    public class AudioSource : Behaviour { }

    public class Animator : Behaviour { }

    public class BoxCollider2D : Behaviour { }

    public class Sprite : Object { }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class HideInInspector : Attribute { }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) { random = new System.Random(seed); }

        /// <summary>max excluded.</summary>
        public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }

        /// <summary>Both ends included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)(random.Next() / (double)(int.MaxValue - 1));
        }
    }

    public static class Mathf
    {
        public static float Round(float f) { return (float)Math.Round(f); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// In Unity, isPlaying is read-only and Quit ends the player; here it is a writable flag
        /// that Quit sets to false.
        /// </summary>
        public static bool isPlaying = true;

        public static void Quit() { isPlaying = false; }
    }

    /// <summary>
    /// The engine's frame loop, driven by the example and the tests: a frame starts new scripts,
    /// updates the active ones, runs due invokes, then carries out the frame's destroys.
    /// </summary>
    public static class Player
    {
        internal class Invoke { public MonoBehaviour target; public string method; public int due, rate; }

        const int frameMs = 100;
        internal static int now;
        internal static List<Invoke> invokes = new List<Invoke>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        internal static int Ms(float seconds) { return (int)Math.Round(seconds * 1000); }

        static MonoBehaviour[] Scripts()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
        }

        static void Call(MonoBehaviour script, string method)
        {
            var found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null)
                found.Invoke(script, null);
        }

        public static void Frame()
        {
            // A script added by another's Start starts in the same frame.
            MonoBehaviour[] fresh;
            while ((fresh = Scripts().Where(started.Add).ToArray()).Length > 0)
                foreach (var script in fresh)
                    Call(script, "Start");
            foreach (var script in Scripts())
                Call(script, "Update");
            now += frameMs;
            foreach (var invoke in invokes.Where(i => i.due <= now).ToArray())
            {
                Call(invoke.target, invoke.method);
                invoke.due += invoke.rate;
            }
            foreach (var obj in destroyed)
                obj.transform.siblings.Remove(obj.transform);
            destroyed.Clear();
        }

        public static void Wait(float seconds)
        {
            for (int ms = 0; ms < Ms(seconds); ms += frameMs)
                Frame();
        }

        /// <summary>A tap reaches an active object's scripts only while its collider is enabled.</summary>
        public static void Click(GameObject obj)
        {
            var collider = obj.GetComponent<BoxCollider2D>();
            if (obj.activeInHierarchy && collider != null && collider.enabled)
                foreach (var script in obj.components.OfType<MonoBehaviour>().ToArray())
                    Call(script, "OnMouseDown");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static List<Transform> roots = new List<Transform>();
        static int active;

        /// <summary>Fills a newly opened scene; the example sets it.</summary>
        public static Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene { buildIndex = active }; }

        /// <summary>Closes the open scene's objects (static fields stay) and opens the given build index.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            roots.Clear();
            Player.invokes.Clear();
            Player.destroyed.Clear();
            Player.started.Clear();
            // Unity's LoadScene finishes loading in the next frame; here the old objects go at
            // once and sceneLoaded runs before LoadScene returns.
            active = sceneBuildIndex;
            sceneLoaded(GetActiveScene());
        }

        /// <summary>The open scene's objects that are active in the hierarchy.</summary>
        internal static IEnumerable<GameObject> Objects(IEnumerable<Transform> list = null)
        {
            return (list ?? roots).Where(t => t.gameObject.activeSelf)
                .SelectMany(t => new[] { t.gameObject }.Concat(Objects(t.children)));
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
    }
}
