// Stand-in for the Unity engine (UnityEngine.DisallowMultipleComponent): an editor hint, no effect here.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute {
    }
}
