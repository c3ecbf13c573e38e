// Stand-in for DOTween (DG.Tweening.TweenSettingsExtensions): chained settings of a tween.
namespace DG.Tweening {
    public static class TweenSettingsExtensions {
        /// <summary>
        /// The ease is only stored and never applied, unlike DOTween.
        /// </summary>
        public static T SetEase<T>(this T tween, Ease ease) where T : Tweener {
            tween.ease = ease;
            return tween;
        }

        public static T SetLoops<T>(this T tween, int loops) where T : Tweener {
            tween.loops = loops;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tweener {
            tween.onComplete = action;
            return tween;
        }
    }
}
