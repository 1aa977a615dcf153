// A plain stand-in for Unity's engine (objects, components, messages, coroutines and the player
// loop), only as far as the game's scripts and the example need it. Unity is not rebuilt here.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed Object compares equal to null and tests false.
        static bool Alive(Object o) => (object)o != null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        // The copy is put into play where asked; components are not copied.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is not GameObject gameObject || !gameObject) return;
            Engine.Scene.Remove(gameObject);
            gameObject.destroyed = true;
            foreach (var component in gameObject.components) component.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Scene.FirstOrDefault(o => o.activeSelf && o.name == name);

        public static GameObject FindWithTag(string tag) => Engine.Scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        // Calls the method, whatever its access, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray()) Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the named IEnumerator method at once up to its first yield.
        public void StartCoroutine(string methodName)
        {
            Engine.Step((IEnumerator)Engine.Call(this, methodName));
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // The player loop: not Unity's API, but what the host (the example, the tests) drives the engine with.
    public static class Engine
    {
        public static readonly string[] BuildOrder = { "MainMenu", "LevelSelection", "Level" };
        public static readonly List<GameObject> Scene = new List<GameObject>();
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        // What the scripts asked of the engine, as printed.
        public static readonly List<string> Said = new List<string>();
        public static string SceneName, AskedScene;
        static readonly List<(IEnumerator routine, double due)> routines = new List<(IEnumerator, double)>();
        static double now;

        internal static void Say(string line)
        {
            Said.Add(line);
            System.Console.WriteLine(line);
        }

        // Destroys the old scene's objects and drops its coroutines; the host then builds the new one.
        public static void Load(string sceneName)
        {
            foreach (var gameObject in Scene.ToArray()) Object.Destroy(gameObject);
            routines.Clear();
            SceneName = sceneName;
            AskedScene = null;
        }

        public static void StartScene()
        {
            foreach (var gameObject in Scene.ToArray()) gameObject.SendMessage("Awake");
            foreach (var gameObject in Scene.ToArray()) gameObject.SendMessage("Start");
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            foreach (var gameObject in Scene.ToArray())
                foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                    if (gameObject.activeSelf && behaviour.enabled) Call(behaviour, "Update");
            foreach (var due in routines.Where(r => r.due <= now).ToArray())
            {
                routines.Remove(due);
                Step(due.routine);
            }
        }

        internal static object Call(Component component, string methodName, object value = null)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }
}
