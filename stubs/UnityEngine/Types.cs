// A plain stand-in for Unity's engine types that the game's scripts use: values, components,
// time, input, stored settings and the application. Unity is not rebuilt here; there are no
// scene files, physics, rendering, sound or browser.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion { }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles;
        public Quaternion rotation;
        public Transform parent;
        public void SetParent(Transform parent) => this.parent = parent;
        // Adds the angles to the euler angles; no quaternion maths.
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
    }

    public class Collider : Component { }

    public class Animation : Behaviour
    {
        public string playing;
        public void Play(string animation) => playing = animation;
    }

    // Enabled means playing.
    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }

    public class Canvas : Behaviour { }

    public class Material : Object { }

    public class Sprite : Object { }

    public class SkinnedMeshRenderer : Component
    {
        public Material material;
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
    }

    public enum KeyCode { Space }

    public static class Input
    {
        // Keys the host holds down this frame.
        public static bool GetKey(KeyCode key) => Engine.Keys.Contains(key);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    // There are no scene files or browser: each call records and prints what was asked.
    public static class Application
    {
        public static int loadedLevel => Array.IndexOf(Engine.BuildOrder, Engine.SceneName);
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => LoadLevel(Engine.BuildOrder[index]);
        public static void OpenURL(string url) => Engine.Say("open URL " + url);
        public static void Quit() => Engine.Say("quit");
    }

    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host loads the scene asked for.
        public static void LoadScene(string sceneName)
        {
            Engine.AskedScene = sceneName;
            Engine.Say("load scene " + sceneName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        public float value;
    }
}

// InApp imports this namespace and uses nothing from it.
namespace UnityStandardAssets.ImageEffects { }
