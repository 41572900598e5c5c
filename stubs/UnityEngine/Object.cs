// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object
// (name, Unity's "fake null" after Destroy, Instantiate and Destroy).
namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        internal bool destroyed;   // gone: compares equal to null
        internal bool dying;       // OnDisable/OnDestroy are running; still usable

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal virtual bool IsAlive => !destroyed;

        private static bool IsNull(Object o) => o is null || !o.IsAlive;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other == null ? IsNull(this) : other is Object o && this == o;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        // Instantiate copies a GameObject tree (or the tree of a component): see Cloner.cs.
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original);

        /// <summary>A GameObject: at once (detach, OnDisable, OnDestroy); with t > 0 after t simulated seconds.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (IsNull(obj))
                return;
            if (t > 0f)
                Engine.DestroyLater(obj, t);
            else if (obj is GameObject go)
                go.DestroyTree();
        }
    }
}
