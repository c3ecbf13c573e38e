// Stand-in for StrangeIoC (strange.extensions.context.impl.ContextView): the MonoBehaviour that holds
// a context; views under it are injected by that context.
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl {
    public class ContextView : MonoBehaviour {
        public IContext context { get; set; }
    }
}
