// Stand-in for DOTween (DG.Tweening.DOTween): the running tweens, advanced by the engine's frame.
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening {
    public static class DOTween {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        /// <summary>
        /// Progress is applied linearly in time here and any SetEase is ignored, unlike DOTween,
        /// whose default ease is OutQuad.
        /// </summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) {
            float start = getter();
            return new Tweener(null, duration, t => setter(start + (endValue - start) * t));
        }

        public static bool IsTweening(object target) {
            return tweens.Exists(tween => !tween.killed && Equals(tween.target, target));
        }

        public static int Kill(object target) {
            List<Tweener> found = tweens.FindAll(tween => !tween.killed && Equals(tween.target, target));
            found.ForEach(tween => tween.killed = true);
            return found.Count;
        }

        public static void KillAll() {
            tweens.Clear();
        }

        internal static void Update(float deltaTime) {
            foreach (Tweener tween in tweens.ToArray()) {
                if (!tween.killed) {
                    tween.Advance(deltaTime);
                }
            }
            tweens.RemoveAll(tween => tween.killed);
        }
    }
}
