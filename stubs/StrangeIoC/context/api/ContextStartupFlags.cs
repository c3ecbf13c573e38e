// Stand-in for StrangeIoC (strange.extensions.context.api.ContextStartupFlags).
namespace strange.extensions.context.api {
    public enum ContextStartupFlags {
        AUTOMATIC = 0
    }
}
