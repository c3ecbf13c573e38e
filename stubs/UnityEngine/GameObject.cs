// Stand-in for the Unity engine (UnityEngine.GameObject): components, activation and the hierarchy.
// Awake runs when a component meets an active object; Start is queued for the next frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class GameObject : Object {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool activeSelfValue = true;

        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components) {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            all.Add(this);
            foreach (Type type in components.Where(t => t != typeof(RectTransform) && t != typeof(Transform))) {
                AddComponent(type);
            }
        }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        /// <summary>
        /// Activation here only runs Awake on components not yet woken. Unity also calls OnEnable
        /// on activation and OnDisable on deactivation, which this stub never does.
        /// </summary>
        public void SetActive(bool value) {
            if (activeSelfValue != value) {
                activeSelfValue = value;
                if (activeInHierarchy) {
                    AwakeTree();
                }
            }
        }

        internal void AwakeTree() {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
                behaviour.Wake();
            }
            foreach (Transform child in transform.children.ToList()) {
                if (child.gameObject.activeSelf) {
                    child.gameObject.AwakeTree();
                }
            }
        }

        public T GetComponent<T>() {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type) {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public T[] GetComponents<T>() {
            return components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>() {
            var found = new List<T>();
            if (activeInHierarchy) {
                found.AddRange(components.OfType<T>());
                foreach (Transform child in transform.children) {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>());
                }
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type) {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true)) {
                if (GetComponent(require.requiredType) == null) {
                    AddComponent(require.requiredType);
                }
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            // Only Awake runs here; Unity also calls OnEnable right after Awake when the object is
            // active.
            if (activeInHierarchy && component is MonoBehaviour behaviour) {
                behaviour.Wake();
            }
            return component;
        }

        /// <summary>
        /// A missing receiver goes unreported here, while Unity's SendMessage by default logs an
        /// error when no component has the method.
        /// </summary>
        public void SendMessage(string methodName) {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
                behaviour.Receive(methodName);
            }
        }

        internal void RemoveComponent(Component component) {
            components.Remove(component);
            component.destroyed = true;
            (component as MonoBehaviour)?.Sleep();
        }

        internal void DestroyTree() {
            if (destroyed) {
                return;
            }
            foreach (Transform child in transform.children.ToList()) {
                child.gameObject.DestroyTree();
            }
            transform.SetParent(null);
            foreach (Component component in components.ToList()) {
                RemoveComponent(component);
            }
            destroyed = true;
            all.Remove(this);
        }
    }
}
