// Stand-in for StrangeIoC (strange.extensions.mediation.impl.View): a MonoBehaviour injected by the
// context of the nearest ContextView on its object or a parent, at Awake, or at Start where Awake
// found none.
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl {
    public class View : MonoBehaviour {
        bool registered;

        protected virtual void Awake() {
            Register();
        }

        protected virtual void Start() {
            Register();
        }

        protected virtual void OnDestroy() {
        }

        void Register() {
            for (Transform t = transform; t != null && !registered; t = t.parent) {
                if (t.GetComponent<ContextView>()?.context is CrossContext context) {
                    registered = true;
                    context.injectionBinder.Inject(this);
                }
            }
        }
    }
}
