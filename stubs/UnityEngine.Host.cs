// Stand-in for the Unity engine's player loop (host program, not rebuilt). The small host part a
// test or the example drives: Frame() runs one frame (Start before the first Update, Update, due
// Invokes and coroutines, OnGUI) and advances Time.time; Reset() clears objects, prefs, time, the
// scene and the outside stand-ins; AddPrefab() hands Resources.Load a prefab under its path;
// AddScene() puts a scene in the build list; Click() leaves a pending click for GUI.Button.
// As in the engine, an exception thrown by one message is logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class PendingInvoke
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
        }

        const double Epsilon = 1e-5;
        internal static double now;
        internal static int frameCount;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        internal static readonly List<string> buildScenes = new List<string>();
        internal static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        internal static readonly string[] layers = new string[32];
        internal static Scene activeScene = new Scene("");
        internal static string pendingScene;
        internal static Vector2? click;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Exceptions thrown by the game's messages, invokes and coroutines since Reset.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        static Host() => Reset();

        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray()) go.DestroyNow();
            roots.Clear();
            prefabs.Clear();
            invokes.Clear();
            coroutines.Clear();
            buildScenes.Clear();
            sceneBuilders.Clear();
            Exceptions.Clear();
            PlayerPrefs.DeleteAll();
            now = 0;
            frameCount = 0;
            activeScene = new Scene("");
            pendingScene = null;
            click = null;
            SceneManager.ClearHandlers();
            Array.Clear(layers, 0, layers.Length);
            layers[0] = "Default";
            layers[1] = "TransparentFX";
            layers[2] = "Ignore Raycast";
            layers[4] = "Water";
            layers[5] = "UI";
            // Screen.width is fixed at 1080 here, whereas Unity reports the real screen or window
            // width in pixels.
            Screen.width = 1080;
            // The platform and internet reachability are fixed values here, not read from the
            // device as in Unity.
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            AMR.AMRSDK.Reset();
            Facebook.Unity.FB.IsLoggedIn = false;
            Lean.LeanLocalization.Reset();
            NotificationManager.Reset();
            Purchasing.UnityPurchasing.PriceList.Clear();
        }

        /// <summary>Makes a prefab asset of <paramref name="prefab"/>: out of the scene, loadable by path.</summary>
        public static void AddPrefab(string path, GameObject prefab)
        {
            prefab.transform.SetParent(null);
            roots.Remove(prefab);
            prefab.asset = true;
            prefabs[path] = prefab;
        }

        /// <summary>Adds a scene to the build list; <paramref name="build"/> creates its objects when it loads.</summary>
        public static void AddScene(string name, Action build = null)
        {
            buildScenes.Add(name);
            sceneBuilders[name] = build;
        }

        /// <summary>A user layer, as the project settings define them.</summary>
        public static int AddLayer(string name)
        {
            int index = Array.IndexOf(layers, null, 8);
            layers[index] = name;
            return index;
        }

        /// <summary>A click at a GUI position (pixels from the top left), answered by the next GUI.Button under it.</summary>
        public static void Click(float x, float y) => click = new Vector2(x, y);

        public static void Frame(float deltaTime = 0.02f)
        {
            frameCount++;
            // Time moves on by exactly the deltaTime the caller passes, with no upper limit,
            // whereas Unity measures real elapsed time and caps each step at
            // Time.maximumDeltaTime.
            now += deltaTime;
            if (pendingScene != null) LoadPendingScene();
            List<MonoBehaviour> scripts = ActiveObjects().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour s in scripts)
                if (!s.started && s.isActiveAndEnabled)
                {
                    s.started = true;
                    Send(s, "Start");
                }
            foreach (MonoBehaviour s in scripts)
                if (s.isActiveAndEnabled) Send(s, "Update");
            foreach (PendingInvoke i in invokes.Where(i => i.due <= now + Epsilon).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(i);
                if (i.owner != null) Send(i.owner, i.method);
            }
            RunCoroutines(false);
            // OnGUI is sent once per frame in this stub, while Unity calls it several times a
            // frame, once for each GUI event such as layout and repaint.
            foreach (MonoBehaviour s in scripts)
                if (s.isActiveAndEnabled) Send(s, "OnGUI");
            click = null;
            RunCoroutines(true);
        }

        /// <summary>Runs frames until <paramref name="seconds"/> of game time have passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            double end = now + seconds;
            while (now < end - Epsilon) Frame((float)Math.Min(deltaTime, end - now));
        }

        internal static IEnumerable<GameObject> ActiveObjects() =>
            roots.ToArray().SelectMany(r => r.Hierarchy()).Where(go => go.activeInHierarchy);

        static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in roots.ToArray())
                if (!go.persistent) go.DestroyNow();
            activeScene = new Scene(name);
            if (sceneBuilders.TryGetValue(name, out Action build)) build?.Invoke();
            SceneManager.RaiseSceneLoaded(activeScene);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Fail(e);
                more = false;
            }
            if (!more)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }
            co.frame = frameCount;
            co.resumeAt = now;
            co.endOfFrame = false;
            co.waitFor = null;
            switch (co.routine.Current)
            {
                case WaitForSeconds w: co.resumeAt = now + w.seconds; break;
                case WaitForEndOfFrame _: co.endOfFrame = true; break;
                case Coroutine c: co.waitFor = c; break;
                case IEnumerator nested: co.waitFor = StartCoroutine(co.owner, nested); break;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(co);
                    continue;
                }
                if (co.done || co.endOfFrame != endOfFrame || !coroutines.Contains(co)) continue;
                bool ready = co.waitFor != null
                    ? co.waitFor.done || !coroutines.Contains(co.waitFor)
                    : now >= co.resumeAt - Epsilon && (endOfFrame || co.frame < frameCount);
                if (ready) Step(co);
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            // Only scripts get messages; the engine's own components have none.
            if (typeof(MonoBehaviour).IsAssignableFrom(type))
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            methods[(type, name)] = found;
            return found;
        }

        internal static void Send(Component target, string message, object argument = null)
        {
            MethodInfo m = Method(target.GetType(), message);
            if (m == null) return;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException);
            }
        }

        static void Fail(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }
    }

    public static class Time
    {
        public static float time => (float)Host.now;
    }
}
