// Stand-in for StrangeIoC's [PostConstruct]: a method the injection binder runs after injecting.
using System;

[AttributeUsage(AttributeTargets.Method)]
public class PostConstruct : Attribute {
}
