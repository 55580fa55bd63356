// Stand-in for the Unity engine (UnityEngine), which is not here: just what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Func<GameObject>> builders = new Dictionary<string, Func<GameObject>>();
        internal static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();

        // Host control (the prefab data is built in code): build returns the prefab's root, left
        // inactive while wired; it is built once, on first Load, and kept as an asset.
        public static void Register(string path, Func<GameObject> build) => builders[path] = build;

        public static Object Load(string path) => Load<Object>(path);

        public static T Load<T>(string path) where T : Object
        {
            if (path == null) return null;
            if (!cache.TryGetValue(path, out var go) || go.dead)
            {
                if (!builders.TryGetValue(path, out var build) || (go = build()) is null) return null;
                World.MakeAsset(go);
                cache[path] = go;
            }
            return go as T ?? go.GetComponent<T>();
        }
    }

    // An orthographic camera of pixelWidth x pixelHeight pixels.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 1920, pixelHeight = 1080;
        public float aspect => (float)pixelWidth / pixelHeight;
        public static Camera main => Object.FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / pixelWidth - 0.5f) * 2f * orthographicSize * aspect,
                               c.y + (p.y / pixelHeight - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }
    }

    public class Renderer : Component { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        [SerializeField] Vector3 m_Size;
        // Centred on the object; only the size is kept.
        public Bounds bounds { get => new Bounds(transform.position, m_Size); set => m_Size = value.size; }
    }

    public class Sprite : Object { }
    public class Canvas : Behaviour { }
    public class AudioClip : Object { }

    // The speaker is a device that is not here: prints what it plays.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        static string Name(AudioClip c) => c is null ? "null" : c.name;
        public void Play() { isPlaying = true; Console.WriteLine("sound: play " + Name(clip)); }
        public void Stop() { isPlaying = false; Console.WriteLine("sound: stop " + Name(clip)); }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) =>
            Console.WriteLine("sound: " + Name(clip) + " x" + volumeScale.ToString(CultureInfo.InvariantCulture));
    }

    // The device stand-in: static fields come from `statics`, keyed "className.field".
    public class AndroidJavaClass : IDisposable
    {
        public static readonly Dictionary<string, object> statics = new Dictionary<string, object>();
        static AndroidJavaClass() => ResetStatics();

        internal static void ResetStatics()
        {
            statics.Clear();
            statics["android.os.Build.MANUFACTURER"] = "unknown";
            statics["android.os.Build.MODEL"] = "unknown";
        }

        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }
        public T GetStatic<T>(string fieldName) => statics.TryGetValue(className + "." + fieldName, out var v) ? (T)v : default;
        public void Dispose() { }
    }

    // The renderer is not here: prints the file name.
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) => Console.WriteLine("screenshot: " + filename);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
