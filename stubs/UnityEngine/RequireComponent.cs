// Stand-in for the Unity engine (UnityEngine.RequireComponent): AddComponent adds the named component
// first when the object has none.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute {
        internal readonly Type requiredType;

        public RequireComponent(Type requiredComponent) {
            requiredType = requiredComponent;
        }
    }
}
