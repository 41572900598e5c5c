// Stand-in for the Unity engine: Component and Behaviour (what lives on a GameObject; enabled state).
namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject owner;

        internal void Attach(GameObject go) => owner = go;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        internal override bool IsAlive => !destroyed && !(owner is null) && !owner.destroyed;

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        /// <summary>
        /// Read only in this stub, unlike Unity, where Component.tag also has a setter that sets
        /// the tag of the GameObject.
        /// </summary>
        public string tag
        {
            get { return owner.tag; }
        }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;
        internal bool awoken;      // Awake sent
        internal bool signaled;    // OnEnable sent and not yet undone by OnDisable
        internal bool started;     // Start sent

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                RefreshState();
            }
        }

        public bool isActiveAndEnabled => m_Enabled && !dying && gameObject.activeInHierarchy;

        /// <summary>Sends Awake (first activation), then OnEnable/OnDisable when the state changed.</summary>
        internal void RefreshState()
        {
            if (destroyed)
                return;
            bool act = !dying && gameObject.activeInHierarchy;
            if (act && !awoken)
            {
                awoken = true;
                Engine.Send(this, "Awake");
                act = !dying && !destroyed && gameObject.activeInHierarchy;
            }
            bool want = act && m_Enabled;
            if (want != signaled)
            {
                signaled = want;
                Engine.Send(this, want ? "OnEnable" : "OnDisable");
            }
            if (!act && this is MonoBehaviour mb)
                mb.StopAllCoroutines();
        }
    }
}
