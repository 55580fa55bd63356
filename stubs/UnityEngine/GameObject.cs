// Stand-in for the Unity engine (UnityEngine), which is not here: just what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inert, keep;

        public GameObject(string name = "New Game Object") : this(name, true) { }

        internal GameObject(string name, bool inWorld)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            if (inWorld) World.roots.Add(this);
            else inert = true;
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public bool activeInHierarchy =>
            !dead && !dying && !inert && active && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // A destroyed object ignores SetActive here; Unity throws MissingReferenceException.
            if (dead || active == value) return;
            active = value;
            World.Sync(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb) World.Sync(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (!c.dead && c is T t) return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (!c.dead && c is T t) list.Add(t);
            return list.ToArray();
        }
    }
}
