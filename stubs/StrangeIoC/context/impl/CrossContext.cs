// Stand-in for StrangeIoC (strange.extensions.context.impl.CrossContext): a context with an injection
// binder whose cross-context bindings live in a binder shared with the contexts added to it.
using strange.extensions.context.api;
using strange.extensions.injector.api;

namespace strange.extensions.context.impl {
    public class CrossContext : Context, ICrossContextCapable {
        public InjectionBinder injectionBinder { get; private set; }

        public InjectionBinder crossContextBinder { get; set; }

        public CrossContext(object view, ContextStartupFlags flags) : base(view, flags) {
        }

        protected override void addCoreComponents() {
            base.addCoreComponents();
            crossContextBinder = crossContextBinder ?? new InjectionBinder(null);
            injectionBinder = new InjectionBinder(crossContextBinder);
        }

        public override IContext AddContext(IContext context) {
            if (context is ICrossContextCapable crossContext) {
                AssignCrossContext(crossContext);
            }
            return this;
        }

        public virtual void AssignCrossContext(ICrossContextCapable childContext) {
            childContext.crossContextBinder = crossContextBinder;
        }
    }
}
