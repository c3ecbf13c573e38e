// Stand-in for StrangeIoC's injection binder (strange.extensions.injector.api): makes or gives the
// bound instance of a type (and name), looking in its own bindings and then the cross-context ones,
// sets its [Inject] properties and runs its [PostConstruct] methods.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace strange.extensions.injector.api {
    public class InjectionBinder {
        internal readonly List<InjectionBinding> bindings = new List<InjectionBinding>();
        internal readonly InjectionBinder crossContextBinder;

        public InjectionBinder(InjectionBinder crossContextBinder) {
            this.crossContextBinder = crossContextBinder;
        }

        public InjectionBinding Bind<T>() {
            var binding = new InjectionBinding(this, typeof(T));
            bindings.Add(binding);
            return binding;
        }

        public T GetInstance<T>(object name = null) {
            return (T)GetInstance(typeof(T), name);
        }

        InjectionBinding Find(Type type, object name) {
            InjectionBinding found = bindings.FindLast(b => b.key == type && Equals(b.name, name));
            return found ?? crossContextBinder?.Find(type, name);
        }

        object GetInstance(Type type, object name) {
            InjectionBinding binding = Find(type, name);
            if (binding == null) {
                throw new InvalidOperationException("No binding for " + type.Name + (name == null ? "" : " named " + name));
            }
            if (binding.instance != null) {
                return binding.instance;
            }
            // This stub needs a parameterless constructor, unlike StrangeIoC, which can inject
            // constructor arguments.
            object made = Activator.CreateInstance(binding.value);
            if (binding.singleton) {
                binding.instance = made;
            }
            Inject(made);
            return made;
        }

        public void Inject(object target) {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (PropertyInfo property in target.GetType().GetProperties(flags)) {
                var inject = property.GetCustomAttribute<Inject>();
                if (inject != null) {
                    property.SetValue(target, GetInstance(property.PropertyType, inject.name));
                }
            }
            foreach (MethodInfo method in target.GetType().GetMethods(flags)) {
                if (method.GetCustomAttribute<PostConstruct>() != null) {
                    method.Invoke(target, null);
                }
            }
        }
    }
}
