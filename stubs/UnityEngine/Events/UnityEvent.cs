// Stand-in for the Unity engine (UnityEngine.Events.UnityEvent): AddPersistentListener stands for a
// handler wired in the scene.
using System.Collections.Generic;

namespace UnityEngine.Events {
    public class UnityEvent {
        readonly List<UnityAction> persistent = new List<UnityAction>();

        public void AddPersistentListener(UnityAction call) {
            persistent.Add(call);
        }

        public int GetPersistentEventCount() {
            return persistent.Count;
        }

        public void Invoke() {
            persistent.ForEach(call => call());
        }
    }
}
