// Stand-in for the Unity engine's scene manager (host program, not rebuilt). A load takes effect at
// the start of the next frame: the scene's objects go (DontDestroyOnLoad ones stay), the new
// scene's builder given to Host.AddScene creates its objects, then sceneLoaded is raised.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => Host.activeScene;

        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(Host.buildScenes[sceneBuildIndex]);

        internal static void RaiseSceneLoaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);

        internal static void ClearHandlers() => sceneLoaded = null;
    }
}
