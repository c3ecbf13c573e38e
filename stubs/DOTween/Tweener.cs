// Stand-in for DOTween (DG.Tweening.Tweener): one tween, advanced by DOTween.Update each frame; it
// applies its progress (0 to 1) to its target, loops, and runs OnComplete at its end.
using System;

namespace DG.Tweening {
    public class Tweener {
        internal readonly object target;
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        internal int loops = 1;
        internal Ease ease;
        internal TweenCallback onComplete;
        internal bool killed;

        internal Tweener(object target, float duration, Action<float> apply) {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            DOTween.tweens.Add(this);
        }

        internal void Advance(float deltaTime) {
            if (target is UnityEngine.Object obj && obj == null) {
                killed = true;
                return;
            }
            elapsed += deltaTime;
            while (elapsed >= duration && loops != 1) {
                elapsed -= duration;
                loops = loops < 0 ? loops : loops - 1;
            }
            if (elapsed < duration) {
                apply(elapsed / duration);
                return;
            }
            apply(1f);
            killed = true;
            onComplete?.Invoke();
        }
    }
}
