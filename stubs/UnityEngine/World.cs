// Stand-in for the Unity engine (UnityEngine), which is not here: just what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // The stand-in's bookkeeping: the scene's root objects, prefab assets, running coroutines,
    // lifecycle messages and the copy behind Instantiate.
    internal static class World
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> assets = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        internal static string scene = "";

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags All_ = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Calls a message method (public or private, on the type or a base) when there is one.
        internal static object Call(MonoBehaviour mb, string name)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = key.Item1; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(name, All_, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            return m?.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        static void Walk(GameObject g, List<GameObject> into)
        {
            into.Add(g);
            foreach (var t in g.transform.children) Walk(t.gameObject, into);
        }

        // Every object of the scene, parents before children.
        internal static List<GameObject> All()
        {
            var list = new List<GameObject>();
            foreach (var r in roots) Walk(r, list);
            return list;
        }

        // Brings the subtree's messages in line with its state: Awake, OnEnable, OnDisable.
        internal static void Sync(GameObject g)
        {
            if (g.dead) return;
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour mb) Sync(mb);
            foreach (var t in g.transform.children.ToArray()) Sync(t.gameObject);
        }

        internal static void Sync(MonoBehaviour mb)
        {
            if (mb.dead) return;
            if (!mb.dying && !mb.awoken && mb.go.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.dead) return;
            bool on = !mb.dying && mb.enabled && mb.go.activeInHierarchy;
            if (on && !mb.onEnabled) { mb.onEnabled = true; Call(mb, "OnEnable"); }
            else if (!on && mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
            if (mb.dying || !mb.go.activeInHierarchy) mb.StopAllCoroutines();
        }

        internal static void Detach(GameObject g)
        {
            var p = g.transform.parentT;
            if (p is object) p.children.Remove(g.transform);
            else if (!roots.Remove(g)) assets.Remove(g);
            g.transform.parentT = null;
        }

        internal static void Kill(GameObject g)
        {
            if (g.dead || g.dying) return;
            var all = new List<GameObject>();
            Walk(g, all);
            foreach (var o in all) o.dying = true;
            foreach (var o in all)
                foreach (var c in o.components.ToArray())
                    if (c is MonoBehaviour mb) Sync(mb);
            foreach (var o in all)
                foreach (var c in o.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.dead) Call(mb, "OnDestroy");
            Detach(g);
            foreach (var o in all)
            {
                o.dead = true;
                foreach (var c in o.components) c.dead = true;
            }
        }

        internal static void Kill(Component c)
        {
            // A Transform is skipped silently; Unity also refuses to destroy one, but logs an
            // error.
            if (c.dead || c.dying || c is Transform) return;
            c.dying = true;
            if (c is MonoBehaviour mb)
            {
                Sync(mb);
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            c.go?.components.Remove(c);
            c.dead = true;
        }

        internal static void MakeAsset(GameObject g)
        {
            Detach(g);
            assets.Add(g);
            g.inert = true;
            g.active = true;
            Sync(g);
        }

        internal static void Reset()
        {
            foreach (var g in roots.Concat(assets).ToArray())
                try { Kill(g); }
                catch (Exception e) { Console.WriteLine("Reset: " + e.GetType().Name + " destroying " + g.name + ": " + e.Message); }
            roots.Clear();
            assets.Clear();
            coroutines.Clear();
            frame = 0;
            scene = "";
        }

        // Instantiate: copies the GameObject tree, then runs Awake/OnEnable on the copy.
        internal static Object Clone(Object original, Transform parent)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? (original as Component)?.gameObject;
            // An Object that is neither a GameObject nor a component gets a shallow
            // MemberwiseClone, so lists and nested objects stay shared with the original, whereas
            // Unity's copy duplicates its serialized fields.
            if (source is null) return original.Copy();
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var root = CopyTree(source, map, pairs);
            root.name = source.name + "(Clone)";
            foreach (var (from, to) in pairs) CopyFields(from, to, map, 0);
            root.inert = false;
            root.transform.parentT = parent;
            if (parent is null) roots.Add(root); else parent.children.Add(root.transform);
            Sync(root);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject s, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(s.name, false) { active = s.active };
            var st = s.transform;
            map[s] = g;
            map[st] = g.transform;
            g.transform.localPosition = st.localPosition;
            g.transform.localScale = st.localScale;
            g.transform.localEulerAngles = st.localEulerAngles;
            foreach (var c in s.components)
            {
                if (c.dead || c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.components.Add(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var t in st.children)
            {
                if (t.go.dead) continue;
                var child = CopyTree(t.go, map, pairs);
                child.inert = false;
                child.transform.parentT = g.transform;
                g.transform.children.Add(child.transform);
            }
            return g;
        }

        // Copies the fields the engine would save: public ones and [SerializeField] ones.
        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
        {
            for (var t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(All_))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (TryCopy(f.GetValue(from), f.FieldType, map, depth, out var v)) f.SetValue(to, v);
                }
        }

        static bool Saved(Type t) =>
            t.IsDefined(typeof(SerializableAttribute), false) && !t.IsPrimitive && !t.IsEnum
            && !(t.Namespace ?? "").StartsWith("System") && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Events.UnityEventBase).IsAssignableFrom(t);

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static bool TryCopy(object v, Type type, Dictionary<object, object> map, int depth, out object result)
        {
            result = null;
            if (depth > 10) return false;
            if (v is null) return !type.IsValueType && (type == typeof(string) || type.IsArray || IsList(type) || typeof(Object).IsAssignableFrom(type) || Saved(type));
            var t = v.GetType();
            if (v is Object o) { result = map.TryGetValue(o, out var m) ? m : o; return true; }
            if (Saved(t))
            {
                var n = t.GetConstructor(All_ & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, n, map, depth + 1);
                result = n;
                return true;
            }
            if (t.IsValueType || v is string) { result = v; return true; }
            if (v is Array a && t.GetArrayRank() == 1)
            {
                var et = t.GetElementType();
                var n = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++) if (TryCopy(a.GetValue(i), et, map, depth + 1, out var e)) n.SetValue(e, i);
                result = n;
                return true;
            }
            if (IsList(t))
            {
                var et = t.GetGenericArguments()[0];
                var n = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) n.Add(TryCopy(e, et, map, depth + 1, out var x) ? x : null);
                result = n;
                return true;
            }
            return false;
        }
    }
}
