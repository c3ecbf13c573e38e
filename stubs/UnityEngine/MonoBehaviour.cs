// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): Awake, Start and OnDestroy called by
// name as the engine does, and coroutines run by Engine.Frame.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
    public class MonoBehaviour : Behaviour {
        bool awoken;

        internal void Wake() {
            if (!awoken) {
                awoken = true;
                Call("Awake");
                // Start's return value is dropped when Engine.Frame calls it, so an IEnumerator
                // Start never runs its body. Unity runs such a Start as a coroutine.
                Engine.pendingStarts.Add(this);
            }
        }

        internal void Sleep() {
            if (awoken) {
                Call("OnDestroy");
            }
        }

        internal object Call(string methodName) {
            for (System.Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType) {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (method != null) {
                    return method.Invoke(this, null);
                }
            }
            return null;
        }

        internal void Receive(string methodName) {
            object result = Call(methodName);
            if (result is IEnumerator routine) {
                StartCoroutine(routine);
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine) {
            var coroutine = new Coroutine(this, routine);
            coroutine.Step();
            if (!coroutine.done) {
                Engine.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName) {
            return StartCoroutine((IEnumerator)Call(methodName));
        }

        public void StopCoroutine(Coroutine coroutine) {
            if (coroutine != null) {
                coroutine.done = true;
            }
        }

        public void StopCoroutine(IEnumerator routine) {
            foreach (Coroutine coroutine in Engine.coroutines) {
                if (coroutine.routine == routine) {
                    coroutine.done = true;
                }
            }
        }
    }
}
