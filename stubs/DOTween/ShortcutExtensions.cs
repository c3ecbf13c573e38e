// Stand-in for DOTween (DG.Tweening.ShortcutExtensions): tweens on a transform's position and scale.
// A punch swings out and back and ends where it started.
using UnityEngine;

namespace DG.Tweening {
    public static class ShortcutExtensions {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) {
            Vector3 start = target.position;
            return new Tweener(target, duration, t => target.position = start + (endValue - start) * t);
        }

        /// <summary>
        /// The elasticity argument is ignored in this stub, unlike DOTween, which uses it.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f) {
            Vector3 start = target.localPosition;
            return new Tweener(target, duration, t => target.localPosition = start + punch * Swing(t, vibrato));
        }

        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f) {
            Vector3 start = target.localScale;
            return new Tweener(target, duration, t => target.localScale = start + punch * Swing(t, vibrato));
        }

        static float Swing(float t, int vibrato) {
            return (1f - t) * (float)System.Math.Sin(System.Math.PI * System.Math.Max(vibrato, 1) * t);
        }

        /// <summary>
        /// The complete flag is ignored here, unlike DOTween, which completes the tweens first when
        /// it is true.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false) {
            return DOTween.Kill(target);
        }
    }
}
