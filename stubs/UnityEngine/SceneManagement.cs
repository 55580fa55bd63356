// Stand-in for the Unity engine (UnityEngine), which is not here: just what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Scenes load at once here, so the operation is already done.
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone => true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Func<GameObject[]>> scenes = new Dictionary<string, Func<GameObject[]>>();

        // Host control (the scene data is built in code): build returns the scene's root objects,
        // left inactive while wired; loading activates each.
        public static void Register(string name, Func<GameObject[]> build) => scenes[name] = build;

        public static Scene GetActiveScene() => new Scene { name = World.scene };

        public static void LoadScene(string sceneName)
        {
            if (sceneName == null || !scenes.TryGetValue(sceneName, out var build))
            {
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it has not been registered.");
                return;
            }
            foreach (var r in World.roots.ToArray()) if (!r.keep) Object.Destroy(r);
            World.scene = sceneName;
            foreach (var r in build() ?? new GameObject[0]) if (r) r.SetActive(true);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return new AsyncOperation();
        }
    }
}
