// Stand-in for StrangeIoC (strange.extensions.context.api.ICrossContextCapable): a context whose
// cross-context bindings later contexts resolve.
using strange.extensions.injector.api;

namespace strange.extensions.context.api {
    public interface ICrossContextCapable {
        void AssignCrossContext(ICrossContextCapable childContext);

        InjectionBinder crossContextBinder { get; set; }
    }
}
