// Stand-in for the Unity engine (UnityEngine.Transform): parent and children, positions without
// rotation (a child's position is its parent's plus its local position).
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentValue;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// A parent's localScale does not scale the child's offset here, while Unity multiplies it
        /// in.
        /// </summary>
        public Vector3 position {
            get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue == null ? value : value - parentValue.position; }
        }

        public Transform parent { get { return parentValue; } set { SetParent(value); } }

        public Transform root { get { return parentValue == null ? this : parentValue.root; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) {
            return children[index];
        }

        public void SetParent(Transform newParent) {
            Vector3 world = position;
            parentValue?.children.Remove(this);
            parentValue = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public Transform Find(string path) {
            Transform found = this;
            foreach (string part in path.Split('/')) {
                found = found.children.Find(child => child.name == part);
                if (found == null) {
                    return null;
                }
            }
            return found;
        }

        public void SetAsLastSibling() {
            if (parentValue != null) {
                parentValue.children.Remove(this);
                parentValue.children.Add(this);
            }
        }
    }
}
