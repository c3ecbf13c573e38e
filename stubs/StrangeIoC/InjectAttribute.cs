// Stand-in for StrangeIoC's [Inject]: a property the injection binder sets, by type and optional name.
using System;

[AttributeUsage(AttributeTargets.Property)]
public class Inject : Attribute {
    public object name { get; private set; }

    public Inject() {
    }

    public Inject(object name) {
        this.name = name;
    }
}
