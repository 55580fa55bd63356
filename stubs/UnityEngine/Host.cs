// Stand-in for the Unity engine (UnityEngine), which is not here: this is the stand-in's own control
// surface (not engine API) with which the example and the tests play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        // One frame: advances Time, then Start (for those not started yet), Update, coroutines, LateUpdate.
        // An exception thrown by a script comes out of here.
        public static void Frame(float step = 0.1f)
        {
            Time.unscaledDeltaTime = step;
            Time.unscaledTime += step;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            World.frame++;
            if (SceneManagement.SceneManager.pending != null && World.frame >= SceneManagement.SceneManager.pending_frame)
            {
                string scene = SceneManagement.SceneManager.pending;
                SceneManagement.SceneManager.pending = null;
                SceneManagement.SceneManager.LoadScene(scene);
            }

            // Start runs for those not started yet, those that their Start added included.
            var list = new List<MonoBehaviour>();
            for (bool is_new = true; is_new; )
            {
                is_new = false;
                foreach (var g in World.All())
                    if (g.activeInHierarchy)
                        foreach (var c in g.components.ToArray())
                            if (c is MonoBehaviour mb && !mb.started && mb.isActiveAndEnabled)
                            {
                                mb.started = true;
                                is_new = true;
                                if (World.Call(mb, "Start") is IEnumerator routine && mb.isActiveAndEnabled) mb.StartCoroutine(routine);
                            }
            }
            foreach (var g in World.All())
                if (g.activeInHierarchy)
                    foreach (var c in g.components) if (c is MonoBehaviour mb) list.Add(mb);
            foreach (var mb in list) if (mb.started && mb.isActiveAndEnabled) World.Call(mb, "Update");

            foreach (var c in World.coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.dead || !c.owner.go.activeInHierarchy) c.done = true;
                else if (c.Ready) c.Step();
            }
            World.coroutines.RemoveAll(c => c.done);

            foreach (var mb in list) if (mb.started && mb.isActiveAndEnabled) World.Call(mb, "LateUpdate");
        }

        // Frames of `step` until `seconds` of unscaled time have passed.
        public static void Run(float seconds, float step = 0.1f)
        {
            int n = (int)Math.Ceiling(seconds / step - 1e-4);
            for (int i = 0; i < n; i++) Frame(step);
        }

        // Destroys every object (kept ones and prefab assets too) and clears PlayerPrefs (and its file),
        // Time, the prefab cache, the active scene name, a pending scene load and the sceneLoaded handlers,
        // the device table and a set system language.
        public static void Reset()
        {
            World.Reset();
            SceneManagement.SceneManager.Reset();
            Resources.cache.Clear();
            PlayerPrefs.Reset();
            Time.Reset();
            Application.Reset();
            AndroidJavaClass.ResetStatics();
        }
    }
}
