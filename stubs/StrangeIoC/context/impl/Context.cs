// Stand-in for StrangeIoC (strange.extensions.context.impl.Context): the first context made is the
// root that later ones are added to, until its view is destroyed. Starting runs addCoreComponents,
// mapBindings, postBindings and Launch in that order.
using strange.extensions.context.api;

namespace strange.extensions.context.impl {
    public class Context : IContext {
        public static IContext firstContext;

        public object contextView { get; set; }

        public Context(object view, ContextStartupFlags flags) {
            if (firstContext == null || firstContext.GetContextView() as UnityEngine.Object == null) {
                firstContext = this;
            } else {
                firstContext.AddContext(this);
            }
            SetContextView(view);
            addCoreComponents();
            if (flags == ContextStartupFlags.AUTOMATIC) {
                Start();
            }
        }

        public Context(object view) : this(view, ContextStartupFlags.AUTOMATIC) {
        }

        public virtual IContext SetContextView(object view) {
            contextView = view;
            return this;
        }

        public virtual object GetContextView() {
            return contextView;
        }

        public virtual IContext AddContext(IContext context) {
            return this;
        }

        protected virtual void addCoreComponents() {
        }

        public virtual IContext Start() {
            mapBindings();
            postBindings();
            Launch();
            return this;
        }

        protected virtual void mapBindings() {
        }

        protected virtual void postBindings() {
        }

        public virtual void Launch() {
        }
    }
}
