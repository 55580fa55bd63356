// Stand-in for the Unity engine (UnityEngine), which is not here: just what the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go?.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && go is object) World.Sync(mb);
            }
        }

        public bool isActiveAndEnabled => m_Enabled && !dead && go is object && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (go is null || !go.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            World.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in World.coroutines) if (ReferenceEquals(c.owner, this)) c.done = true;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int frame;
        float until;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        // Small tolerance so float sums of steps do not miss a wait by one frame.
        internal bool Ready => frame < World.frame && (waitFor is null || waitFor.done) && Time.time + 1e-4f >= until;

        internal void Step()
        {
            frame = World.frame;
            waitFor = null;
            until = float.MinValue;
            // An exception in the routine ends the coroutine and is rethrown to the caller,
            // StartCoroutine or Host.Frame; Unity only logs it.
            try
            {
                while (!done)
                {
                    var top = stack.Peek();
                    if (!top.MoveNext())
                    {
                        stack.Pop();
                        if (stack.Count == 0) done = true;
                        continue;
                    }
                    if (done) return;
                    switch (top.Current)
                    {
                        case IEnumerator nested: stack.Push(nested); continue;
                        case WaitForSeconds w: until = Time.time + w.seconds; return;
                        case Coroutine c: waitFor = c; return;
                        default: return;
                    }
                }
            }
            catch { done = true; throw; }
        }
    }
}
