// Stand-in for the Unity engine: Transform (the scene tree: parent, children, sibling order, Find,
// local and world position; scale takes no part in positions here).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        /// <summary>World position: the parents' local positions added up.</summary>
        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == null)
                p = null;   // a destroyed parent counts as none
            if (ReferenceEquals(p, parentTransform))
                return;
            Vector3 world = position;
            Detach();
            parentTransform = p;
            if (!(p is null))
                p.children.Add(this);
            else if (gameObject.inScene)
                Engine.roots.Add(gameObject);
            if (worldPositionStays)
                position = world;
            gameObject.RefreshActive();
        }

        // Takes this out of its parent's children (or the scene's roots); the parent becomes none.
        internal void Detach()
        {
            if (parentTransform is null)
                Engine.roots.Remove(gameObject);
            else
                parentTransform.children.Remove(this);
            parentTransform = null;
        }

        /// <summary>A child by a '/'-separated path of child names (inactive ones included).</summary>
        public Transform Find(string path) => Walk(this, path.Split('/'), 0, false);

        // Follows names (and "#i" = the i-th child, when allowIndex) from segment start on.
        internal static Transform Walk(Transform t, string[] segments, int start, bool allowIndex)
        {
            for (int i = start; i < segments.Length && !(t is null); i++)
            {
                string seg = segments[i];
                if (seg.Length == 0 || seg == ".")
                    continue;
                if (allowIndex && seg[0] == '#' && int.TryParse(seg.Substring(1), out int index))
                    t = index >= 0 && index < t.children.Count ? t.children[index] : null;
                else
                    t = t.children.Find(c => c.name == seg);
            }
            return t;
        }

        public void SetSiblingIndex(int index)
        {
            var list = parentTransform is null ? (IList)Engine.roots : parentTransform.children;
            object item = parentTransform is null ? (object)gameObject : this;
            if (!list.Contains(item))
                return;
            list.Remove(item);
            list.Insert(Mathf.Clamp(index, 0, list.Count), item);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
    }
}
