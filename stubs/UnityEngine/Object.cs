// Stand-in for the Unity engine (UnityEngine.Object): a name, Destroy, and the engine's rule that a
// destroyed object compares equal to null.
namespace UnityEngine {
    public class Object {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Destruction happens at once here, while Unity's Destroy takes effect only after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object obj) {
            if (obj is GameObject go) {
                go.DestroyTree();
            } else if (obj is Component c && !c.destroyed) {
                c.gameObject.RemoveComponent(c);
            }
        }

        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.keptOnLoad = true;
        }

        public static bool operator ==(Object a, Object b) {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public static implicit operator bool(Object obj) {
            return obj != null;
        }

        public override bool Equals(object other) {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
