// Stand-in for StrangeIoC's injection binding (strange.extensions.injector.api): what a type (and
// name) resolves to, once or each time, here or across contexts.
using System;

namespace strange.extensions.injector.api {
    public class InjectionBinding {
        InjectionBinder binder;
        internal readonly Type key;
        internal Type value;
        internal object name;
        internal bool singleton;
        internal object instance;

        internal InjectionBinding(InjectionBinder binder, Type key) {
            this.binder = binder;
            this.key = key;
            value = key;
        }

        public InjectionBinding To<T>() {
            value = typeof(T);
            return this;
        }

        public InjectionBinding ToValue(object value) {
            instance = value;
            return this;
        }

        public InjectionBinding ToSingleton() {
            singleton = true;
            return this;
        }

        public InjectionBinding ToName(object name) {
            this.name = name;
            return this;
        }

        public InjectionBinding CrossContext() {
            binder.bindings.Remove(this);
            binder = binder.crossContextBinder;
            binder.bindings.Add(this);
            return this;
        }
    }
}
