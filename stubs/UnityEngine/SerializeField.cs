// Stand-in for the Unity engine's (UnityEngine.SerializeField): marks a private field the scene sets.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute {
    }
}
