// Stand-in for the Unity engine (UnityEngine), which is not here: just what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Positions and angles add up along the parents (no rotation or scale of positions).
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 euler;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentT; set => SetParent(value, true); }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return;
            for (var t = p; t is object; t = t.parentT) if (ReferenceEquals(t, this)) return;
            Vector3 pos = position, angles = eulerAngles;
            World.Detach(go);
            parentT = p;
            if (p is null) World.roots.Add(go); else p.children.Add(this);
            // Only position and angles are restored; localScale stays as it was, whereas Unity
            // also changes the local scale to keep the world scale.
            if (worldPositionStays) { position = pos; eulerAngles = angles; }
            World.Sync(go);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public int GetSiblingIndex() => parentT is object ? parentT.children.IndexOf(this) : World.roots.IndexOf(go);

        public void SetSiblingIndex(int index)
        {
            if (parentT is object) Move(parentT.children, this, index);
            else if (World.roots.Contains(go)) Move(World.roots, go, index);
        }

        static void Move<T>(List<T> list, T item, int index)
        {
            list.Remove(item);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), item);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public Vector3 position
        {
            get => parentT is null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT is null ? value : value - parentT.position;
        }

        public Vector3 localEulerAngles { get => euler; set => euler = Wrap(value); }

        public Vector3 eulerAngles
        {
            get => parentT is null ? euler : Wrap(parentT.eulerAngles + euler);
            set => euler = Wrap(parentT is null ? value : value - parentT.eulerAngles);
        }

        public void Rotate(Vector3 eulers) => localEulerAngles = euler + eulers;

        static float Wrap(float a)
        {
            a %= 360f;
            if (a < 0) a += 360f;
            return a >= 360f ? 0f : a;
        }

        static Vector3 Wrap(Vector3 v) => new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));
    }
}
