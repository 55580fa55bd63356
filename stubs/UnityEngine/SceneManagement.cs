// Stand-in for the Unity engine (UnityEngine), which is not here: just what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // The scene loads at the start of the second frame after the call.
    public class AsyncOperation : YieldInstruction
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        // Raised once a loaded scene's objects are awake, before they start.
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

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
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        // Loads at the start of the second frame after the call, so what the caller shows meanwhile (a
        // loading popup) is seen for a frame.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pending = sceneName;
            pending_frame = World.frame + 2;
            return new AsyncOperation();
        }

        internal static void Reset() { pending = null; sceneLoaded = null; }

        internal static string pending;
        internal static int pending_frame;
    }
}
