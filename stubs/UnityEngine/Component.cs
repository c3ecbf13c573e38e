// Stand-in for the Unity engine (UnityEngine.Component): the part of a GameObject.
namespace UnityEngine {
    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() {
            return gameObject.GetComponentsInChildren<T>();
        }

        public void SendMessage(string methodName) {
            gameObject.SendMessage(methodName);
        }
    }
}
