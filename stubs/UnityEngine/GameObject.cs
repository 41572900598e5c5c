// Stand-in for the Unity engine: GameObject (components, activation and its messages, destruction).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        internal bool inScene;      // false for prefab templates and for copies still being built
        private bool activeNow;     // activeInHierarchy as last announced with messages

        public string tag = "Untagged";

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
            inScene = live;
            if (live)
            {
                Engine.roots.Add(this);
                RefreshActive();
            }
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => inScene && !dying && !destroyed && ActiveChain;

        // Active itself and all its parents (whether or not it is in the scene).
        internal bool ActiveChain => active && (transform.parent is null || transform.parent.gameObject.ActiveChain);

        public void SetActive(bool value)
        {
            if (active == value || destroyed)
                return;
            active = value;
            RefreshActive();
        }

        /// <summary>Sends Awake/OnEnable/OnDisable where this subtree's activeInHierarchy changed.</summary>
        internal void RefreshActive()
        {
            bool now = activeInHierarchy;
            if (now == activeNow)
                return;
            activeNow = now;
            foreach (var c in components.ToArray())
                (c as Behaviour)?.RefreshState();
            foreach (var child in transform.children.ToArray())
                child.gameObject.RefreshActive();
        }

        // ---- components: found by assignable type (GetComponent<UITweener> finds a TweenScale) ----

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t)
                    return t;
            return default(T);
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.ActiveChain)
                return;
            list.AddRange(go.GetComponents<T>());
            foreach (var child in go.transform.children)
                Collect(child.gameObject, includeInactive, list);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            AttachNew(c);
            (c as Behaviour)?.RefreshState();
            return c;
        }

        // Adds a freshly made component without sending anything (prefab loading, Instantiate).
        internal void AttachNew(Component c)
        {
            c.Attach(this);
            components.Add(c);
            if (c is MonoBehaviour mb)
                Engine.behaviours.Add(mb);
        }

        // Detaches the tree, sends OnDisable and OnDestroy through it, then marks it destroyed.
        internal void DestroyTree()
        {
            if (dying || destroyed)
                return;
            transform.Detach();
            var all = new List<GameObject>();
            Gather(this, all);
            foreach (var go in all)
            {
                go.dying = true;
                go.activeNow = false;
                go.components.ForEach(c => c.dying = true);
            }
            foreach (var go in all)
                foreach (var c in go.components.ToArray())
                    (c as Behaviour)?.RefreshState();
            foreach (var go in all)
                foreach (var c in go.components.ToArray())
                    if (c is Behaviour b && b.awoken)
                        Engine.Send(b, "OnDestroy");
            foreach (var go in all)
            {
                // Objects compare equal to null as soon as DestroyTree returns. In Unity a
                // destroyed object lives on until the end of the current frame.
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
        }

        private static void Gather(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (var child in go.transform.children)
                Gather(child.gameObject, all);
        }
    }
}
