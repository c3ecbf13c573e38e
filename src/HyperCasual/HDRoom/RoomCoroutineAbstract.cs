/*
 * Gives injected commands coroutine support through the scene. After injection it finds the
 * HDRoomRoot component on the context view, then starts and stops coroutines on that component,
 * since this class is not itself a MonoBehaviour.
 */
using System.Collections;
using strange.extensions.context.api;
using UnityEngine;

namespace HyperCasual.HDRoom
{
    public abstract class RoomCoroutineAbstract
    {
        private HDRoomRoot root;

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [PostConstruct]
        public virtual void OnPostConstruct()
        {
            // If the context view has no HDRoomRoot, root stays null, and both helpers below then
            // silently do nothing.
            root = contextView.GetComponent<HDRoomRoot>();
        }

        protected Coroutine StartCoroutine(IEnumerator routine)
        {
            // Callers get null instead of an exception when no root was found.
            Coroutine returnValue = null;

            if (root != null)
            {
                returnValue = root.StartCoroutine(routine);
            }

            return returnValue;
        }

        protected void StopCoroutine(IEnumerator routine)
        {
            // Unity stops only a coroutine started with this same enumerator instance.
            if (root != null && routine != null)
            {
                root.StopCoroutine(routine);
            }
        }
    }
}
