// Stand-in for StrangeIoC (strange.extensions.context.impl.MVCSContext): a cross context on a
// MonoBehaviour whose GameObject is the context view, bound under ContextKeys.CONTEXT_VIEW.
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl {
    public class MVCSContext : CrossContext {
        public MVCSContext(MonoBehaviour view) : this(view, ContextStartupFlags.AUTOMATIC) {
        }

        public MVCSContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) {
        }

        public override IContext SetContextView(object view) {
            return base.SetContextView((view as MonoBehaviour).gameObject);
        }

        protected override void mapBindings() {
            base.mapBindings();
            injectionBinder.Bind<GameObject>().ToValue(contextView).ToName(ContextKeys.CONTEXT_VIEW);
        }
    }
}
