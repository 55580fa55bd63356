// Stand-in for the Unity engine (UnityEngine), which is not here: just what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = "";
        internal bool dead, dying;

        public virtual string name { get => m_Name; set => m_Name = value; }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)World.Clone(original, parent);

        internal Object Copy()
        {
            var c = (Object)MemberwiseClone();
            c.name = name + "(Clone)";
            return c;
        }

        /// <summary>
        /// Destruction happens at once here: OnDisable and OnDestroy run during the call, and the
        /// object compares equal to null right after. Unity instead delays the actual destruction
        /// until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) World.Kill(g);
            else if (obj is Component c) World.Kill(c);
            else if (obj is object) obj.dead = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if (g is null) return;
            while (g.transform.parentT is object) g = g.transform.parentT.gameObject;
            g.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            var all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var g in World.All())
            {
                if (!g.activeInHierarchy) continue;
                if (g is T gt) found.Add(gt);
                foreach (var c in g.components)
                    if (!c.dead && c is T t && (!(c is Behaviour b) || b.enabled)) found.Add(t);
            }
            return found.ToArray();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.dead, bn = b is null || b.dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o == null);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && dead;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";
    }
}
