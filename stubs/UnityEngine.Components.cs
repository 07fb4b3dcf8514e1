// Stand-in for the Unity engine (host program, not rebuilt): the built-in components, assets and
// services the game's scripts call. Sound, animation and drawing only keep the state they are set
// to; PlayerPrefs keeps the preferences in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class AudioClip : Object { }

    public sealed class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        /// <summary>The clips played so far, in order (the speaker's side of the stand-in).</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Animation : Behaviour
    {
        string playing;

        public bool isPlaying => playing != null;

        public bool IsPlaying(string name) => playing == name;

        // Plays the default clip.
        public bool Play() => Play("");

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }
    }

    public class Animator : Behaviour
    {
        // Replaced, not changed, on each set, so an instantiated copy never shares its prefab's values.
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools = new Dictionary<string, bool>(bools) { [name] = value };

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Camera : Behaviour
    {
        // The first enabled camera tagged MainCamera.
        public static Camera main =>
            Host.ActiveObjects().Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>())
                .FirstOrDefault(c => c != null && c.enabled);
    }

    // A collider is a point at its transform's position.
    public class Collider2D : Behaviour { }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Host.ActiveObjects().Where(go => (layerMask & (1 << go.layer)) != 0)
                .SelectMany(go => go.components.OfType<Collider2D>())
                .Where(c => c.enabled && Vector2.Distance(point, c.transform.position) <= radius).ToArray();
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName) => Array.IndexOf(Host.layers, layerName);
    }

    public static class Resources
    {
        public static Object Load(string path) => Host.prefabs.TryGetValue(path, out Object asset) ? asset : null;
    }

    public static class Screen
    {
        public static int width { get; set; }
    }

    public static class GUI
    {
        // True when the pending click lies inside position; the click is used up.
        public static bool Button(Rect position, string text)
        {
            if (!(Host.click is Vector2 point) || !position.Contains(point)) return false;
            Host.click = null;
            return true;
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }
        public static NetworkReachability internetReachability { get; set; }

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();

        // The preferences live in memory for the run; there is no disk to write.
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }
}
