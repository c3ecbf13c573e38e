// Stand-in for the Unity engine (UnityEngine.UI.Toggle): a change of isOn runs the bound handlers.
using UnityEngine.Events;

namespace UnityEngine.UI {
    public class Toggle : MonoBehaviour {
        bool value;

        public UnityEvent onValueChanged { get; } = new UnityEvent();

        public bool isOn {
            get { return value; }
            set {
                if (this.value != value) {
                    this.value = value;
                    onValueChanged.Invoke();
                }
            }
        }
    }
}
