// Stand-in for StrangeIoC (strange.extensions.context.api.IContext): a context and its view.
namespace strange.extensions.context.api {
    public interface IContext {
        IContext AddContext(IContext context);

        object GetContextView();
    }
}
