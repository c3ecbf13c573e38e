// Stand-in for StrangeIoC (strange.extensions.context.api.ContextKeys): the name the context view's
// GameObject is bound under.
namespace strange.extensions.context.api {
    public enum ContextKeys {
        CONTEXT_VIEW
    }
}
