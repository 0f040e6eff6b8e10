// Stand-in of the Unity engine's scene management (not the engine): a scene is what the host
// builds in sceneLoaded; loading one destroys the objects not kept by DontDestroyOnLoad.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        // The build settings' scene list, set by the host.
        public static readonly List<string> scenesInBuild = new List<string>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(scenesInBuild.IndexOf(sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var go in GameObject.all.ToArray())
                if (!go.keep) Object.Destroy(go);
            active = new Scene { name = scenesInBuild[sceneBuildIndex], buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => new AsyncOperation(sceneBuildIndex);
    }
}
