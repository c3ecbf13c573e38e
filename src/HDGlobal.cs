using strange.extensions.context.api;

/// <summary>
/// Holds the root context that every later context attaches to.
/// </summary>
public static class HDGlobal {
    public static ICrossContextCapable crossContext;
}
